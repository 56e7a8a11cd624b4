/*
 * Binds managed code to a native COM image control. Every method is an extern stub whose body the
 * runtime supplies: it marshals the arguments, forwards the call to the COM object created from
 * the class's CLSID, and marshals results and out values back. The class declares no managed
 * fields. Any image, undo data, operation rectangle or display origin that one call leaves for
 * later calls therefore lives only inside the native object. Images come in as file names, VARIANT
 * data, bitmap handles, the clipboard or another control passed as IDispatch. They go out as
 * files, VARIANTs, clipboard data or drawing onto caller-supplied device contexts. Events reach
 * managed handlers through the source interface named in the attributes.
 */
namespace POLYIMAGE2Lib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The ComSourceInterfaces string lists event interfaces separated by NUL and closed by a
    /// double NUL. Together with the `_IImageBox2Events_Event` base, this lets managed handlers
    /// attach to the object's connection point. ClassInterface.None stops a class interface from
    /// being generated, so COM callers reach these members only through IImageBox2.
    /// </summary>
    [ComImport, ComSourceInterfaces("POLYIMAGE2Lib._IImageBox2Events\0\0"), ClassInterface(ClassInterfaceType.None), Guid("378EE10E-F9CC-11D4-8075-00902710A4B5"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class ImageBox2Class : IImageBox2, ImageBox2, _IImageBox2Events_Event
    {
        /// <summary>
        /// DispId -512 is the standard OLE dispatch id for the Font property. The font travels as
        /// an IFontDisp interface pointer, so a null argument arrives as a null pointer and the
        /// control decides what that means.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(-512)]
        public virtual extern void let_Font([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")] stdole.IFontDisp ppFont);

        /// <summary>
        /// DispId -522 is the standard OLE dispatch id for MouseIcon. As with let_Font, the picture
        /// crosses as an interface pointer rather than as copied data.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(-522)]
        public virtual extern void let_MouseIcon([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")] stdole.IPictureDisp ppMouseIcon);

        /// <summary>
        /// No PreserveSig is set, so a failing HRESULT from the control surfaces as a COMException.
        /// The bool result is the VARIANT_BOOL the control returns, so false and a thrown exception
        /// are separate outcomes a caller must handle apart. Page is a 16-bit short, so page
        /// numbers above 32767 cannot be expressed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern bool Load([In, MarshalAs(UnmanagedType.BStr)] string ImageName, [In] short Page);

        /// <summary>
        /// Takes its own file name, so a caller can read a count before choosing a Page value for
        /// Load. The short result caps the count it can report at 32767.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern short GetImagePageCount([In, MarshalAs(UnmanagedType.BStr)] string FileName);

        /// <summary>
        /// FormatType crosses as its underlying enum integer, and Append crosses as a VARIANT_BOOL.
        /// A true result still leaves the file contents up to the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern bool Save([In, MarshalAs(UnmanagedType.BStr)] string SaveName, [In] FormatType Format, [In] bool Append);

        /// <summary>
        /// NewWidth and NewHeight are shorts. A target of 40000 pixels cannot be passed: an
        /// unchecked cast of 40000 to short yields 40000 − 65536 = −25536. DSMethod crosses as its
        /// enum integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
        public virtual extern void OpResize([In] short NewWidth, [In] short NewHeight, [In] bool KeepAspect, [In] bool Interpolate, [In] DownSampleType DSMethod);

        /// <summary>
        /// None of the undo and redo calls take arguments or return a value. The data they act on
        /// exists only in the native object, and a caller cannot read its depth through this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
        public virtual extern void PushUndo();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
        public virtual extern void PopUndo();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(28)]
        public virtual extern void PushRedo();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(29)]
        public virtual extern void PopRedo();

        /// <summary>
        /// Both a colour count and a bit depth are passed as separate shorts. The bool result is
        /// the only managed sign of whether the reduction happened.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(31)]
        public virtual extern bool OpReduceColors([In] short nColors, [In] short nBits, [In] bool UseErrorDiffusion);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(32)]
        public virtual extern void OpGrayScale();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(33)]
        public virtual extern bool OpMatchStandardPalette([In] short nBits, [In] bool UseErrorDiffusion);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(34)]
        public virtual extern bool OpMatchToPalette([In, MarshalAs(UnmanagedType.BStr)] string PaletteFileName, [In] bool UseErrorDiffusion);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(35)]
        public virtual extern bool SavePalette([In, MarshalAs(UnmanagedType.BStr)] string FileName);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(36)]
        public virtual extern void OpBlur([In] short PercentBlur);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(37)]
        public virtual extern void OpSharpen([In] short PercentSharpen);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(38)]
        public virtual extern void OpDetectEdges();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(39)]
        public virtual extern void OpEmboss();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
        public virtual extern void OpEngrave();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(41)]
        public virtual extern void OpSoften([In] short PercentSoften);

        /// <summary>
        /// Kernel is passed by reference, so the callee receives the address of the caller's short
        /// variable or array element rather than a copy. KernelCols and KernelRows travel
        /// separately, e.g. 3 and 3 for a 3×3 kernel.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(43)]
        public virtual extern void OpConvolve([In] short KernelCols, [In] short KernelRows, [In] ref short Kernel);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(44)]
        public virtual extern void OpRotate([In] short DegreesClockwise);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(45)]
        public virtual extern void OpMirror();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(46)]
        public virtual extern void OpContrast([In] short Percent);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(47)]
        public virtual extern void OpBrightness([In] short Percent);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(49)]
        public virtual extern void OpNegative();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
        public virtual extern void OpRGBAdjust([In] short PercentRed, [In] short PercentGreen, [In] short PercentBlue);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(51)]
        public virtual extern void OpRobertsCrossEdgeDetect();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(52)]
        public virtual extern void OpEnhanceEdges();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(53)]
        public virtual extern void OpDetectHLines();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(54)]
        public virtual extern void OpDetectVLines();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(55)]
        public virtual extern void OpDetectDiagonalLines([In] bool Minus45Diagonal);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(56)]
        public virtual extern void OpDilation();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(57)]
        public virtual extern void OpIsolatePoints();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(58)]
        public virtual extern void OpOilPaint([In] short Radius);

        /// <summary>
        /// Colour channels and Tolerance are shorts, so 0–255 channel values fit. This setter and
        /// GetTransparentColorInfo below exchange the same four values with the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(62)]
        public virtual extern void SetTransparentColorInfo([In] short Red, [In] short Green, [In] short Blue, [In] short Tolerance);

        /// <summary>
        /// All four values come back through out shorts that the marshaler fills on return. The
        /// bool result is separate from them, so callers should check it before trusting the
        /// colours.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(63)]
        public virtual extern bool GetTransparentColorInfo(out short Red, out short Green, out short Blue, out short Tolerance);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(67)]
        public virtual extern void PlayImageSound();

        /// <summary>
        /// Both kernels are passed by reference as addresses of caller storage. They share one
        /// KernelCols × KernelRows size, so two kernels of different shapes cannot be described in
        /// one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(68)]
        public virtual extern void OpConvolveTwin([In] short KernelCols, [In] short KernelRows, [In] ref short Kernel1, [In] ref short Kernel2);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(69)]
        public virtual extern bool OpMedianFilter([In] short Radius);

        /// <summary>
        /// Rectangle edges are 32-bit ints and FeatherVal is a short. GetOpRectangle returns the
        /// same five values, so what is set here lives natively between calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(70)]
        public virtual extern void SetOpRectangle([In] int Left, [In] int Top, [In] int Right, [In] int Bottom, [In] short FeatherVal);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(73)]
        public virtual extern void OpCrop();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(76)]
        public virtual extern void TrimUndoData();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(77)]
        public virtual extern void TrimRedoData();

        /// <summary>
        /// Returns the rectangle through five out parameters in the same order SetOpRectangle takes
        /// them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(79)]
        public virtual extern void GetOpRectangle(out int Left, out int Top, out int Right, out int Bottom, out short FeatherVal);

        /// <summary>
        /// The device context is passed as a 32-bit int handle owned by the caller. The two bools
        /// choose whether to print the selection and whether to fit the given rectangle.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(81)]
        public virtual extern void PrintImage([In] int hDC, [In] int Left, [In] int Top, [In] int Right, [In] int Bottom, [In] bool PrintSelection, [In] bool FitRectangle);

        /// <summary>
        /// Get and SetDisplayOrigin exchange the same pair of int coordinates held by the native
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(84)]
        public virtual extern void GetDisplayOrigin(out int OriginX, out int OriginY);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(85)]
        public virtual extern void SetDisplayOrigin([In] int OriginX, [In] int OriginY);

        /// <summary>
        /// UnmanagedType.Struct marshals ImageData as a VARIANT, so the managed object's type
        /// decides which VARIANT type the control receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(86)]
        public virtual extern bool LoadData([In, MarshalAs(UnmanagedType.Struct)] object ImageData, [In] short Page);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(87)]
        public virtual extern bool LoadBitmap([In] int BitmapHandle);

        /// <summary>
        /// The returned VARIANT is converted back to a managed object. Callers must test its
        /// runtime type themselves, because the signature only says object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(88)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetDIB();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(89)]
        public virtual extern bool LoadDIB([In, MarshalAs(UnmanagedType.Struct)] object DIB);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(90)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object SaveToMemory([In] FormatType Format);

        /// <summary>
        /// BoxWidth and BoxHeight are shorts, so a thumbnail box is limited to 32767 pixels per
        /// side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(91)]
        public virtual extern bool LoadThumbnail([In, MarshalAs(UnmanagedType.BStr)] string ImageName, [In] short BoxWidth, [In] short BoxHeight);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(102)]
        public virtual extern bool OpIncreaseBitsPerPixel([In] int NewBitsPerPixel);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(103)]
        public virtual extern void Unload();

        /// <summary>
        /// The source is marshaled as IDispatch. Another ImageBox2Class instance can be passed
        /// because its wrapper exposes the underlying COM object's dispatch interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(104)]
        public virtual extern bool CopyFrom([In, MarshalAs(UnmanagedType.IDispatch)] object SourceImageBox);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(106)]
        public virtual extern bool SaveCamera_Info([In, MarshalAs(UnmanagedType.BStr)] string InfoSaveName);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(108)]
        public virtual extern void DrawText([In] int X, [In] int Y, [In, MarshalAs(UnmanagedType.BStr)] string Text, [In] short Opacity);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(110)]
        public virtual extern void GetTextExtent([In, MarshalAs(UnmanagedType.BStr)] string Text, out int Width, out int Height);

        /// <summary>
        /// The int returned here is the same handle type that ReleaseImageDC accepts. A caller that
        /// obtains a DC hands that value back through ReleaseImageDC.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(111)]
        public virtual extern int GetImageDC();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(112)]
        public virtual extern void ReleaseImageDC([In] int hDC);

        /// <summary>
        /// Takes a caller-owned device context like PrintImage, plus interpolation and downsampling
        /// choices. DSMethod crosses as its enum integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(113)]
        public virtual extern void DrawImage([In] int hDC, [In] int Left, [In] int Top, [In] int Right, [In] int Bottom, [In] bool DrawSelection, [In] bool FitRectangle, [In] bool Interpolate, [In] DownSampleType DSMethod);

        /// <summary>
        /// Like CopyFrom, the source goes as IDispatch. X and Y are ints, while Opacity and
        /// FeatherVal are shorts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(114)]
        public virtual extern bool MergeImage([In, MarshalAs(UnmanagedType.IDispatch)] object SourceImageBox, [In] int X, [In] int Y, [In] short Opacity, [In] short FeatherVal);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(116)]
        public virtual extern void CreateFixedRatioOpRectangle([In] double Width2HeightRatio);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(117)]
        public virtual extern void CreateFixedSizeOpRectangle([In] int Width, [In] int Height);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(119)]
        public virtual extern void DisplayWithEffect([In] TransitionEffectType Effect, [In] short EffectSpeed, [In] bool Dissolve);

        /// <summary>
        /// Width and Height are ints here, unlike the short sizes used by OpResize. Larger
        /// dimensions can therefore be passed to this call than to OpResize.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(120)]
        public virtual extern void NewImage([In] int Width, [In] int Height, [In] short Red, [In] short Green, [In] short Blue);

        /// <summary>
        /// X and Y go in as ints and the three channels come back as out shorts. The bool result
        /// should be checked before the colours are used.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(121)]
        public virtual extern bool GetPixelColor([In] int XPos, [In] int YPos, out short Red, out short Green, out short Blue);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(122)]
        public virtual extern bool BilevelImageIsBlank();

        /// <summary>
        /// This call and MapControlToImage below take opposite coordinate spaces in and return the
        /// other through two out ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(128)]
        public virtual extern void MapImageToControl([In] int ImageX, [In] int ImageY, out int ControlX, out int ControlY);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(129)]
        public virtual extern void MapControlToImage([In] int ControlX, [In] int ControlY, out int ImageX, out int ImageY);

        /// <summary>
        /// Major and Minor come back as out shorts filled by the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(130)]
        public virtual extern void GetVersion(out short Major, out short Minor);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(132)]
        public virtual extern void SetCanonCRWParams([In] bool UseCameraDefaults, [In] short Contrast, [In] short ColorDepth, [In] short Enhance, [In] short LightSource, [In] bool SuppressNoiseFilter);

        /// <summary>
        /// ColorPointType crosses as its enum integer, and the channels are shorts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(133)]
        public virtual extern bool OpSetColorPoint([In] ColorPointType ColorPoint, [In] short Red, [In] short Green, [In] short Blue);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(134)]
        public virtual extern bool OpAutoLevel([In] double DiscardFraction);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(135)]
        public virtual extern void RemoveExtraInfo();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(138)]
        public virtual extern void GetPhysicalPixelsPerInch(out short DPI_X, out short DPI_Y);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(139)]
        public virtual extern void SetPhysicalPixelsPerInch([In] short DPI_X, [In] short DPI_Y);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(140)]
        public virtual extern void SetCanonCRWLinear([In] bool Linear);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(142)]
        public virtual extern void OpCropBorder([In] short Red, [In] short Green, [In] short Blue, [In] short Tolerance);

        /// <summary>
        /// The mask goes as a VARIANT, like LoadData. GetAlphaMask returns one the same way, so a
        /// mask read out can be passed back in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(143)]
        public virtual extern bool LoadAlphaMask([In, MarshalAs(UnmanagedType.Struct)] object Mask);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(144)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetAlphaMask();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(145)]
        public virtual extern void MergeTransparency();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(146)]
        public virtual extern void SetKodakPDCParams([In, MarshalAs(UnmanagedType.BStr)] string ProfileFolderPath, [In] short LightSource, [In] bool Portrait, [In] bool ColorAccuracy, [In] bool UseDefaultGain, [In] double ExposureGain);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(148)]
        public virtual extern bool OpAutoContrast([In] double DiscardFraction);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(149)]
        public virtual extern bool OpRemoveRedEye([In] short SaturationLimit, [In] short Hue, [In] short ReductionPercent);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(150)]
        public virtual extern void PeekUndo();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(152)]
        public virtual extern void OpGammaAdjust([In] double GammaFactor);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(154)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetImage16();

        /// <summary>
        /// Adds per-channel bias shorts to the by-reference kernel used by OpConvolve.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(155)]
        public virtual extern void OpConvolveEx([In] short KernelCols, [In] short KernelRows, [In] ref short Kernel, [In] short RedBias, [In] short GreenBias, [In] short BlueBias);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(156)]
        public virtual extern void OpSetPixelColor([In] int XPos, [In] int YPos, [In] short Red, [In] short Green, [In] short Blue);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(157)]
        public virtual extern void OpRotateFine([In] double DegreesClockwise);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(158)]
        public virtual extern void OpHSVAdjust([In] short PercentHue, [In] short PercentSaturation, [In] short PercentValue);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(160)]
        public virtual extern void SetNikonNEFParams([In] bool ApplyColorBalance, [In] bool ApplyGamma);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(163)]
        public virtual extern void OpGaussianBlur([In] short Radius);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(164)]
        public virtual extern void OpUnsharpMask([In] short Radius, [In] short Percentage, [In] short Threshold);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(165)]
        public virtual extern void SetGeneralRawParams([In] bool ApplyColorBalance, [In] bool ApplyGamma);

        /// <summary>
        /// ImageOffset is an int, so a header skip of up to 2,147,483,647 bytes fits. Channels,
        /// PadByteCount and the colour indices are shorts, and the two bools describe sample width
        /// and byte order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(167)]
        public virtual extern bool LoadRaw([In, MarshalAs(UnmanagedType.BStr)] string ImageName, [In] int Width, [In] int Height, [In] int ImageOffset, [In] bool Bits16, [In] bool BigEndian, [In] short PadByteCount, [In] short Channels, [In] short RedIndex, [In] short GreenIndex, [In] short BlueIndex, [In] bool InterleavedChannels);

        /// <summary>
        /// HeaderData is marshaled as a VARIANT. The remaining parameters mirror LoadRaw's layout
        /// choices, so the same values can describe a file for both calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(168)]
        public virtual extern bool SaveRaw([In, MarshalAs(UnmanagedType.BStr)] string SaveName, [In, MarshalAs(UnmanagedType.Struct)] object HeaderData, [In] bool Save8BitData, [In] bool BigEndian, [In] short PadByteCount, [In] short RedIndex, [In] short GreenIndex, [In] short BlueIndex, [In] bool InterleavedChannels);

        /// <summary>
        /// The clipboard calls take no arguments. The bool results are the only managed report of
        /// whether data moved.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(171)]
        public virtual extern bool CopyToClipboard();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(172)]
        public virtual extern bool PasteFromClipboard();
    }
}
