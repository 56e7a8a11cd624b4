/*
 * Declares the managed COM interop surface of an image-processing library. Utilities2Class is a
 * creatable COM class whose extern methods have no managed body; the runtime forwards each call to
 * the native object by its DispId. The methods take file paths and hand back results through a
 * bool return and out parameters. _IImageBox2Events is an IDispatch event interface with one
 * delegate type per event. The enums give the integer values that these calls and properties
 * exchange with the native code.
 */
namespace POLYIMAGE2Lib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Because of ComImport and the Guid, `new Utilities2Class()` creates the native COM object
    /// with that class ID. ClassInterfaceType.None means no class interface is generated, so calls
    /// go through the interfaces it implements. The DispId on each method must match the native
    /// type library, so the numbers must not be renumbered or filled in.
    /// </summary>
    [ComImport, Guid("DA50C131-F9E2-11D4-8075-00902710A4B5"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class Utilities2Class : IUtilities2, Utilities2
    {
        // Methods
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Rotate([In, MarshalAs(UnmanagedType.BStr)] string InputFile, [In, MarshalAs(UnmanagedType.BStr)] string OutputFile, [In] RotateType RotateOp);
        /// <summary>
        /// hDC is passed as a 32-bit int, and Left, Top, Right and Bottom give the target rectangle
        /// on that device context. In COM interop, bool parameters and returns marshal as
        /// VARIANT_BOOL by default.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Print([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] int hDC, [In] int Left, [In] int Top, [In] int Right, [In] int Bottom, [In] bool Interpolate, [In] bool MinimizeTransfer);
        /// <summary>
        /// Everything the call reads comes back through out parameters in this fixed order. The
        /// BStr outputs arrive as managed strings. IPTC_Info arrives as an IDispatch object, which
        /// callers use late bound.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetImageInfo([In, MarshalAs(UnmanagedType.BStr)] string ImageName, [In] bool FavorPhotoshopIPTC, out FormatType Format, out int Width, out int Height, out short BitsPerPixel, out short PageCount, [MarshalAs(UnmanagedType.BStr)] out string Description, [MarshalAs(UnmanagedType.BStr)] out string Comments, [MarshalAs(UnmanagedType.BStr)] out string Camera_Info, [MarshalAs(UnmanagedType.BStr)] out string Camera_Date, [MarshalAs(UnmanagedType.IDispatch)] out object IPTC_Info);
        /// <summary>
        /// Like MergeComment and MergeIPTC_Info, this takes its inputs first and the output file
        /// path last.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool MergeCameraInfo([In, MarshalAs(UnmanagedType.BStr)] string RawCameraInfoFile, [In, MarshalAs(UnmanagedType.BStr)] string JPEGFile, [In, MarshalAs(UnmanagedType.BStr)] string OutputFile);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool MergeComment([In, MarshalAs(UnmanagedType.BStr)] string Comment, [In, MarshalAs(UnmanagedType.BStr)] string JPEGFile, [In, MarshalAs(UnmanagedType.BStr)] string OutputFile);
        /// <summary>
        /// IPTC_Object is marshalled as IDispatch, the same way IPTC_Info is returned by
        /// GetImageInfo, GetImageInfoEx and GetImageIPTC_Info.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool MergeIPTC_Info([In, MarshalAs(UnmanagedType.IDispatch)] object IPTC_Object, [In, MarshalAs(UnmanagedType.BStr)] string JPEGFile, [In, MarshalAs(UnmanagedType.BStr)] string OutputFile);
        /// <summary>
        /// Returns only the IPTC object that GetImageInfo also returns, with the same
        /// FavorPhotoshopIPTC input.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetImageIPTC_Info([In, MarshalAs(UnmanagedType.BStr)] string ImageName, [In] bool FavorPhotoshopIPTC, [MarshalAs(UnmanagedType.IDispatch)] out object IPTC_Info);
        /// <summary>
        /// Gives the same two camera strings that GetImageInfo returns, without the other outputs.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetImageCameraInfo([In, MarshalAs(UnmanagedType.BStr)] string ImageName, [MarshalAs(UnmanagedType.BStr)] out string Camera_Info, [MarshalAs(UnmanagedType.BStr)] out string Camera_Date);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetImageComments([In, MarshalAs(UnmanagedType.BStr)] string ImageName, [MarshalAs(UnmanagedType.BStr)] out string Comments);
        /// <summary>
        /// Takes the same parameters as GetImageInfo in the same order and adds HBlockSize and
        /// VBlockSize at the end. Callers switching between the two must keep the argument
        /// positions aligned.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetImageInfoEx([In, MarshalAs(UnmanagedType.BStr)] string ImageName, [In] bool FavorPhotoshopIPTC, out FormatType Format, out int Width, out int Height, out short BitsPerPixel, out short PageCount, [MarshalAs(UnmanagedType.BStr)] out string Description, [MarshalAs(UnmanagedType.BStr)] out string Comments, [MarshalAs(UnmanagedType.BStr)] out string Camera_Info, [MarshalAs(UnmanagedType.BStr)] out string Camera_Date, [MarshalAs(UnmanagedType.IDispatch)] out object IPTC_Info, out short HBlockSize, out short VBlockSize);
        /// <summary>
        /// Takes two paths: the image to read and InfoSaveName as the destination.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SaveImageCameraInfo([In, MarshalAs(UnmanagedType.BStr)] string ImageName, [In, MarshalAs(UnmanagedType.BStr)] string InfoSaveName);
        /// <summary>
        /// VerifyContents is passed straight to the native check, which returns the result as a
        /// bool.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsSupportedImageFile([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] bool VerifyContents);
    }

    /// <summary>
    /// Because this interface is dispatch-only, the native object raises each event by DispId.
    /// Dispatch depends on the numbers, not on the member names.
    /// </summary>
    [ComImport, Guid("378EE10F-F9CC-11D4-8075-00902710A4B5"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IImageBox2Events
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Click([In] int X, [In] int Y);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void MouseDown([In] short Button, [In] short Shift, [In] int X, [In] int Y);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void MouseUp([In] short Button, [In] short Shift, [In] int X, [In] int Y);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void MouseMove([In] short Button, [In] short Shift, [In] int X, [In] int Y);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void DblClick([In] short Button, [In] short Shift, [In] int X, [In] int Y);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void KeyDown([In] short KeyCode, [In] short Shift);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void KeyUp([In] short KeyCode, [In] short Shift);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void KeyPress([In] short KeyASCII, [In] short Shift);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void LoadProgress([In] short PercentComplete, [In] short Pass, [In] short Passes);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        void LoadComplete();
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        void LoadFailed();
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        void SaveProgress([In] short PercentComplete);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        void SaveComplete();
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        void SaveFailed();
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        void OperationProgress([In] short PercentComplete);
        /// <summary>
        /// 0x10 is 16, which continues the sequence after OperationProgress at 15.
        /// </summary>
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)]
        void OperationComplete();
    }

    /// <summary>
    /// Each delegate mirrors the parameter list of the event method with the same suffix on
    /// _IImageBox2Events. ComVisible(false) keeps these delegates out of what COM sees.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IImageBox2Events_ClickEventHandler([In] int X, [In] int Y);

    [ComVisible(false)]
    public delegate void _IImageBox2Events_DblClickEventHandler([In] short Button, [In] short Shift, [In] int X, [In] int Y);

    [ComVisible(false)]
    public delegate void _IImageBox2Events_KeyDownEventHandler([In] short KeyCode, [In] short Shift);

    [ComVisible(false)]
    public delegate void _IImageBox2Events_KeyPressEventHandler([In] short KeyASCII, [In] short Shift);

    [ComVisible(false)]
    public delegate void _IImageBox2Events_KeyUpEventHandler([In] short KeyCode, [In] short Shift);

    [ComVisible(false)]
    public delegate void _IImageBox2Events_LoadCompleteEventHandler();

    [ComVisible(false)]
    public delegate void _IImageBox2Events_LoadFailedEventHandler();

    /// <summary>
    /// The parameters match LoadProgress: PercentComplete, then Pass and Passes, all as shorts.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IImageBox2Events_LoadProgressEventHandler([In] short PercentComplete, [In] short Pass, [In] short Passes);

    [ComVisible(false)]
    public delegate void _IImageBox2Events_MouseDownEventHandler([In] short Button, [In] short Shift, [In] int X, [In] int Y);

    [ComVisible(false)]
    public delegate void _IImageBox2Events_MouseMoveEventHandler([In] short Button, [In] short Shift, [In] int X, [In] int Y);

    [ComVisible(false)]
    public delegate void _IImageBox2Events_MouseUpEventHandler([In] short Button, [In] short Shift, [In] int X, [In] int Y);

    [ComVisible(false)]
    public delegate void _IImageBox2Events_OperationCompleteEventHandler();

    [ComVisible(false)]
    public delegate void _IImageBox2Events_OperationProgressEventHandler([In] short PercentComplete);

    [ComVisible(false)]
    public delegate void _IImageBox2Events_SaveCompleteEventHandler();

    [ComVisible(false)]
    public delegate void _IImageBox2Events_SaveFailedEventHandler();

    [ComVisible(false)]
    public delegate void _IImageBox2Events_SaveProgressEventHandler([In] short PercentComplete);

    /// <summary>
    /// Enum values cross COM as integers, so each number must equal the native library's value, not
    /// just the name.
    /// </summary>
    public enum MouseFunctionType
    {
        NoMouseFunction = 0,
        AreaSelectFunction = 1,
        PanningFunction = 2,
        ZoomingFunction = 3,
        FreehandSelectFunction = 4
    }

    /// <summary>
    /// This is the type of Rotate's RotateOp argument. Each value selects one operation, from 0 for
    /// RotateClockwise to 3 for Mirror.
    /// </summary>
    public enum RotateType
    {
        RotateClockwise = 0,
        RotateCounterClockwise = 1,
        Flip = 2,
        Mirror = 3
    }

    /// <summary>
    /// Values 0 to 13 are consecutive, and tefFade at 13 keeps its name as declared.
    /// </summary>
    public enum TransitionEffectType
    {
        BlindsEffect = 0,
        BlocksEffect = 1,
        CenterEffect = 2,
        LouvresEffect = 3,
        RandomBlocksEffect = 4,
        SprinkleEffect = 5,
        SquaresInEffect = 6,
        SquaresOutEffect = 7,
        WipeFromBottomEffect = 8,
        WipeFromLeftEffect = 9,
        WipeFromRightEffect = 10,
        WipeFromTopEffect = 11,
        ZigZagEffect = 12,
        tefFade = 13,
        /// <summary>
        /// RandomEffect is 99, not 14, so code that treats the values as a dense range 0 to 13 must
        /// handle it separately.
        /// </summary>
        RandomEffect = 99
    }
}
