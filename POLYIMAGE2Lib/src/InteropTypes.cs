/*
 * Declares the enums and COM interfaces that managed code uses to call the image utilities
 * component. IUtilities2 lists the methods with their dispatch ids and marshaling. Utilities2
 * repeats that GUID and adds a CoClass attribute, so C# code can create the component with new.
 * FormatType also serves as the out type that GetImageInfo fills.
 */
namespace POLYIMAGE2Lib
{
    using System;
    using System.Runtime.InteropServices;

    // Ordinary parts of the interop assembly that the other files of this folder name:
    // the enums of the type library, the Utilities2 interfaces and the event interface.

    /// <summary>
    /// Image file formats. The numbers follow PImageFormat (Enumerations.cs); callers spell JPEG,
    /// GIF and AVI several ways, and each spelling of one format has the same value.
    /// </summary>
    public enum FormatType
    {
        /// <summary>
        /// UnknownType is the only negative value; every known format is positive.
        /// </summary>
        UnknownType = -1,
        FormatBMP = 2,
        JPEG = 4,
        /// <summary>
        /// JPEG, FormatJPEG, fmtJPEG and ALG_COMP_JPEG share one value, so a switch can use only
        /// one of them as a case label. ToString on that value may return any of the four names.
        /// </summary>
        FormatJPEG = JPEG,
        fmtJPEG = JPEG,
        ALG_COMP_JPEG = JPEG,
        FormatPNG = 11,
        FormatTIFF = 18,
        FormatGIF = 100,
        fmtTypeAVI = 101
    }

    public enum DownSampleType
    {
        /// <summary>
        /// DS_Default is 0, which is default(DownSampleType) and the value of an unset field of
        /// this type.
        /// </summary>
        DS_Default = 0,
        DS_Bilinear = 1,
        DS_Bicubic = 2
    }

    public enum ColorPointType
    {
        CP_Black = 0,
        CP_Gray = 1,
        CP_White = 2
    }

    /// <summary>
    /// A dual interface, so calls go through the vtable in member order and the members must keep
    /// the type library's order. The DispIds skip 4 and 11, so an id can't be worked out from a
    /// member's position. Each bool is the COM return value, marshaled as VARIANT_BOOL; a failing
    /// HRESULT surfaces as a COMException rather than as false.
    /// </summary>
    [ComImport, Guid("DA50C130-F9E2-11D4-8075-00902710A4B5"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IUtilities2
    {
        [DispId(1)]
        bool Rotate([In, MarshalAs(UnmanagedType.BStr)] string InputFile, [In, MarshalAs(UnmanagedType.BStr)] string OutputFile, [In] RotateType RotateOp);
        [DispId(2)]
        bool Print([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] int hDC, [In] int Left, [In] int Top, [In] int Right, [In] int Bottom, [In] bool Interpolate, [In] bool MinimizeTransfer);
        /// <summary>
        /// The out parameters must keep this order and count. IPTC_Info arrives as an IDispatch
        /// object, so its members can only be reached late bound.
        /// </summary>
        [DispId(3)]
        bool GetImageInfo([In, MarshalAs(UnmanagedType.BStr)] string ImageName, [In] bool FavorPhotoshopIPTC, out FormatType Format, out int Width, out int Height, out short BitsPerPixel, out short PageCount, [MarshalAs(UnmanagedType.BStr)] out string Description, [MarshalAs(UnmanagedType.BStr)] out string Comments, [MarshalAs(UnmanagedType.BStr)] out string Camera_Info, [MarshalAs(UnmanagedType.BStr)] out string Camera_Date, [MarshalAs(UnmanagedType.IDispatch)] out object IPTC_Info);
        [DispId(5)]
        bool MergeCameraInfo([In, MarshalAs(UnmanagedType.BStr)] string RawCameraInfoFile, [In, MarshalAs(UnmanagedType.BStr)] string JPEGFile, [In, MarshalAs(UnmanagedType.BStr)] string OutputFile);
        [DispId(6)]
        bool MergeComment([In, MarshalAs(UnmanagedType.BStr)] string Comment, [In, MarshalAs(UnmanagedType.BStr)] string JPEGFile, [In, MarshalAs(UnmanagedType.BStr)] string OutputFile);
        [DispId(7)]
        bool MergeIPTC_Info([In, MarshalAs(UnmanagedType.IDispatch)] object IPTC_Object, [In, MarshalAs(UnmanagedType.BStr)] string JPEGFile, [In, MarshalAs(UnmanagedType.BStr)] string OutputFile);
        [DispId(8)]
        bool GetImageIPTC_Info([In, MarshalAs(UnmanagedType.BStr)] string ImageName, [In] bool FavorPhotoshopIPTC, [MarshalAs(UnmanagedType.IDispatch)] out object IPTC_Info);
        [DispId(9)]
        bool GetImageCameraInfo([In, MarshalAs(UnmanagedType.BStr)] string ImageName, [MarshalAs(UnmanagedType.BStr)] out string Camera_Info, [MarshalAs(UnmanagedType.BStr)] out string Camera_Date);
        [DispId(10)]
        bool GetImageComments([In, MarshalAs(UnmanagedType.BStr)] string ImageName, [MarshalAs(UnmanagedType.BStr)] out string Comments);
        /// <summary>
        /// Takes the same parameters as GetImageInfo, in the same order, and adds HBlockSize and
        /// VBlockSize at the end.
        /// </summary>
        [DispId(12)]
        bool GetImageInfoEx([In, MarshalAs(UnmanagedType.BStr)] string ImageName, [In] bool FavorPhotoshopIPTC, out FormatType Format, out int Width, out int Height, out short BitsPerPixel, out short PageCount, [MarshalAs(UnmanagedType.BStr)] out string Description, [MarshalAs(UnmanagedType.BStr)] out string Comments, [MarshalAs(UnmanagedType.BStr)] out string Camera_Info, [MarshalAs(UnmanagedType.BStr)] out string Camera_Date, [MarshalAs(UnmanagedType.IDispatch)] out object IPTC_Info, out short HBlockSize, out short VBlockSize);
        [DispId(13)]
        bool SaveImageCameraInfo([In, MarshalAs(UnmanagedType.BStr)] string ImageName, [In, MarshalAs(UnmanagedType.BStr)] string InfoSaveName);
        [DispId(14)]
        bool IsSupportedImageFile([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] bool VerifyContents);
    }

    /// <summary>
    /// Shares the GUID of IUtilities2. The CoClass attribute makes new Utilities2() create a
    /// Utilities2Class and return it as this interface.
    /// </summary>
    [ComImport, Guid("DA50C130-F9E2-11D4-8075-00902710A4B5"), CoClass(typeof(Utilities2Class))]
    public interface Utilities2 : IUtilities2
    {
    }

    /// <summary>
    /// Has no members here and is kept out of COM by ComVisible(false).
    /// </summary>
    [ComVisible(false)]
    public interface _IImageBox2Events_Event
    {
    }
}
