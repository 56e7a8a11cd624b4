#pragma warning disable 1587

namespace POLYIMAGE2Lib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System;
    
    
    #region Interface: IImageBox2
    #region ComImport (Attribute)
    // ComImport tells the runtime that no managed class implements this interface. The Guid below
    // is used to ask the native object for this interface, and calls are routed there. The
    // TypeLibType flags mark the interface as dual and dispatchable, so it can be reached through
    // its vtable and also late-bound through IDispatch::Invoke with the DispIds. Without an
    // InterfaceType attribute, a ComImport interface is treated as dual. That makes declaration
    // order the vtable layout, so members must not be reordered, inserted or removed unless the
    // native type matches the change.
    [ComImport]
    #endregion
    #region TypeLibType (Attribute)
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    #endregion
    #region Guid("378EE10C-F9CC-11D4-8075-00902710A4B5")
    [Guid("378EE10C-F9CC-11D4-8075-00902710A4B5")]
    #endregion
    public interface IImageBox2
    {
        
        #region DispId(-512)
        /// <summary>
        /// DispId -512 is the standard OLE identifier for the stock Font property, so late-bound
        /// hosts find this member under that property. The font is marshaled as an interface
        /// pointer, which means the control receives a reference to the caller's font object, not a
        /// copy of its settings. A null argument arrives as a null interface pointer. The member is
        /// exposed as a method that takes the value in, not as a property setter.
        /// </summary>
        [DispId(-512)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void let_Font(
                        #region Parameter ppFont of Method let_Font(stdole.IFontDisp)
                        #region In (Attribute)
                        [In]
                        #endregion
                        #region MarshalAs (Attribute)
                        [MarshalAs(UnmanagedType.Interface)]
                        #endregion
                        #region ComAliasName (Attribute)
                        [ComAliasName("stdole.IFontDisp")]
                        #endregion
                        stdole.IFontDisp
                        #endregion
                        ppFont);
        
        #region DispId(-522)
        /// <summary>
        /// DispId -522 is the standard OLE identifier for the stock MouseIcon property. As with
        /// let_Font, the picture crosses as a COM interface pointer, so the control holds a
        /// reference to the caller's picture object and not a copy. A null reference arrives as a
        /// null pointer. Nothing in the declaration limits which picture kinds are accepted.
        /// </summary>
        [DispId(-522)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void let_MouseIcon(
                             #region Parameter ppMouseIcon of Method let_MouseIcon(stdole.IPictureDisp)
                             #region In (Attribute)
                             [In]
                             #endregion
                             #region MarshalAs (Attribute)
                             [MarshalAs(UnmanagedType.Interface)]
                             #endregion
                             #region ComAliasName (Attribute)
                             [ComAliasName("stdole.IPictureDisp")]
                             #endregion
                             stdole.IPictureDisp
                             #endregion
                             ppMouseIcon);
        
        #region DispId(1)
        /// <summary>
        /// ImageName crosses as a BSTR; a null string reaches the control as a null BSTR. Page is a
        /// short, so the largest page index a caller can express is 32767. The bool result is
        /// marshaled as a COM VARIANT_BOOL. A false result and a thrown exception are separate
        /// outcomes: false comes back with a success HRESULT, while an exception means the call
        /// itself failed. Callers need to handle both.
        /// </summary>
        [DispId(1)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        bool Load(
                    #region Parameter ImageName of Method Load(System.String,System.Int16)
                    #region In (Attribute)
                    [In]
                    #endregion
                    #region MarshalAs (Attribute)
                    [MarshalAs(UnmanagedType.BStr)]
                    #endregion
                    #region Type: System.String
                    string
                    #endregion
                    #endregion
                    ImageName, 
                    #region Parameter Page of Method Load(System.String,System.Int16)
                    #region In (Attribute)
                    [In]
                    #endregion
                    #region Type: System.Int16
                    short
                    #endregion
                    #endregion
                    Page);
        
        #region DispId(3)
        /// <summary>
        /// Takes a file name, not the loaded image, so it can be called before Load. The count
        /// comes back as a short, the same type as Load's Page parameter, so a value returned here
        /// can be passed to Load without a cast. A negative or zero result is representable in the
        /// type. What such a result means is decided by the control.
        /// </summary>
        [DispId(3)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        short GetImagePageCount(
                                  #region Parameter FileName of Method GetImagePageCount(System.String)
                                  #region In (Attribute)
                                  [In]
                                  #endregion
                                  #region MarshalAs (Attribute)
                                  [MarshalAs(UnmanagedType.BStr)]
                                  #endregion
                                  #region Type: System.String
                                  string
                                  #endregion
                                  #endregion
                                  FileName);
        
        #region DispId(12)
        /// <summary>
        /// Saves under SaveName with the chosen FormatType enum member, passed by value. Append is
        /// a plain bool marshaled as VARIANT_BOOL, so its effect is decided entirely by the
        /// control. The call returns a bool success flag, and it can also throw when the HRESULT
        /// reports failure. A null SaveName arrives as a null BSTR.
        /// </summary>
        [DispId(12)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        bool Save(
                    #region Parameter SaveName of Method Save(System.String,POLYIMAGE2Lib.FormatType,System.Boolean)
                    #region In (Attribute)
                    [In]
                    #endregion
                    #region MarshalAs (Attribute)
                    [MarshalAs(UnmanagedType.BStr)]
                    #endregion
                    #region Type: System.String
                    string
                    #endregion
                    #endregion
                    SaveName, 
                    #region Parameter Format of Method Save(System.String,POLYIMAGE2Lib.FormatType,System.Boolean)
                    #region In (Attribute)
                    [In]
                    #endregion
                    #region Type: POLYIMAGE2Lib.FormatType
                    FormatType
                    #endregion
                    #endregion
                    Format, 
                    #region Parameter Append of Method Save(System.String,POLYIMAGE2Lib.FormatType,System.Boolean)
                    #region In (Attribute)
                    [In]
                    #endregion
                    #region Type: System.Boolean
                    bool
                    #endregion
                    #endregion
                    Append);
        
        #region DispId(22)
        /// <summary>
        /// NewWidth and NewHeight are shorts, so no request can exceed 32767 in either direction. A
        /// C# int of 40000 needs an explicit cast, and an unchecked cast wraps it to -25536 before
        /// it ever reaches the control. KeepAspect and Interpolate are adjacent positional bools,
        /// so swapping them still compiles. The DownSampleType parameter is the same enum that
        /// DrawImage takes.
        /// </summary>
        [DispId(22)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpResize(
                        #region Parameter NewWidth of Method OpResize(System.Int16,System.Int16,System.Boolean,System.Boolean,POLYIMAGE2Lib.DownSampleType)
                        #region In (Attribute)
                        [In]
                        #endregion
                        #region Type: System.Int16
                        short
                        #endregion
                        #endregion
                        NewWidth, 
                        #region Parameter NewHeight of Method OpResize(System.Int16,System.Int16,System.Boolean,System.Boolean,POLYIMAGE2Lib.DownSampleType)
                        #region In (Attribute)
                        [In]
                        #endregion
                        #region Type: System.Int16
                        short
                        #endregion
                        #endregion
                        NewHeight, 
                        #region Parameter KeepAspect of Method OpResize(System.Int16,System.Int16,System.Boolean,System.Boolean,POLYIMAGE2Lib.DownSampleType)
                        #region In (Attribute)
                        [In]
                        #endregion
                        #region Type: System.Boolean
                        bool
                        #endregion
                        #endregion
                        KeepAspect, 
                        #region Parameter Interpolate of Method OpResize(System.Int16,System.Int16,System.Boolean,System.Boolean,POLYIMAGE2Lib.DownSampleType)
                        #region In (Attribute)
                        [In]
                        #endregion
                        #region Type: System.Boolean
                        bool
                        #endregion
                        #endregion
                        Interpolate, 
                        #region Parameter DSMethod of Method OpResize(System.Int16,System.Int16,System.Boolean,System.Boolean,POLYIMAGE2Lib.DownSampleType)
                        #region In (Attribute)
                        [In]
                        #endregion
                        #region Type: POLYIMAGE2Lib.DownSampleType
                        DownSampleType
                        #endregion
                        #endregion
                        DSMethod);
        
        #region DispId(24)
        /// <summary>
        /// Takes no arguments and returns nothing, so everything it works on lives inside the COM
        /// object. The only signal back to the caller is an exception raised from a failing
        /// HRESULT. Its relationship to PopUndo, PeekUndo and TrimUndoData is kept in native state
        /// and cannot be seen from this declaration.
        /// </summary>
        [DispId(24)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void PushUndo();
        
        #region DispId(25)
        /// <summary>
        /// Has the same shape as PushUndo: no arguments, no result, and no success flag. A caller
        /// can learn that nothing happened only through an exception from a failing HRESULT. Any
        /// stack or buffer it reads belongs to the COM object instance, so calls on one control
        /// never touch another control's data.
        /// </summary>
        [DispId(25)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void PopUndo();
        
        #region DispId(28)
        /// <summary>
        /// Parameterless and void like the undo calls. Any state it changes belongs to this control
        /// instance, and failure surfaces only as an exception. The redo calls are separate DispIds
        /// (28 and 29) from the undo calls (24 and 25), so late-bound callers address them
        /// independently.
        /// </summary>
        [DispId(28)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void PushRedo();
        
        #region DispId(29)
        /// <summary>
        /// Another void call with no arguments. Because it returns nothing, code that needs to know
        /// whether it had anything to act on must get that from the control some other way. Only an
        /// exception from a failing HRESULT reports trouble through this signature.
        /// </summary>
        [DispId(29)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void PopRedo();
        
        #region DispId(31)
        /// <summary>
        /// nColors and nBits are both shorts, so a caller can pass 256 and 8 together without
        /// casts. Nothing in the types ties one value to the other or keeps either positive.
        /// UseErrorDiffusion crosses as VARIANT_BOOL. The bool result distinguishes outcomes the
        /// control reports as unsuccessful from outright failures, which throw.
        /// </summary>
        [DispId(31)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        bool OpReduceColors(
                              #region Parameter nColors of Method OpReduceColors(System.Int16,System.Int16,System.Boolean)
                              #region In (Attribute)
                              [In]
                              #endregion
                              #region Type: System.Int16
                              short
                              #endregion
                              #endregion
                              nColors, 
                              #region Parameter nBits of Method OpReduceColors(System.Int16,System.Int16,System.Boolean)
                              #region In (Attribute)
                              [In]
                              #endregion
                              #region Type: System.Int16
                              short
                              #endregion
                              #endregion
                              nBits, 
                              #region Parameter UseErrorDiffusion of Method OpReduceColors(System.Int16,System.Int16,System.Boolean)
                              #region In (Attribute)
                              [In]
                              #endregion
                              #region Type: System.Boolean
                              bool
                              #endregion
                              #endregion
                              UseErrorDiffusion);
        
        #region DispId(32)
        /// <summary>
        /// Takes no parameters, so the conversion it performs is fixed by the control. Whether it
        /// acts on the whole image or on a region held in native state is not expressed by the
        /// signature. Failure surfaces as an exception because the method is void.
        /// </summary>
        [DispId(32)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpGrayScale();
        
        #region DispId(33)
        /// <summary>
        /// Shares nBits and UseErrorDiffusion with OpReduceColors, in the same order and types, but
        /// supplies no color count. It returns a bool like that method, so callers can check the
        /// outcome the same way in both cases.
        /// </summary>
        [DispId(33)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        bool OpMatchStandardPalette(
                                      #region Parameter nBits of Method OpMatchStandardPalette(System.Int16,System.Boolean)
                                      #region In (Attribute)
                                      [In]
                                      #endregion
                                      #region Type: System.Int16
                                      short
                                      #endregion
                                      #endregion
                                      nBits, 
                                      #region Parameter UseErrorDiffusion of Method OpMatchStandardPalette(System.Int16,System.Boolean)
                                      #region In (Attribute)
                                      [In]
                                      #endregion
                                      #region Type: System.Boolean
                                      bool
                                      #endregion
                                      #endregion
                                      UseErrorDiffusion);
        
        #region DispId(34)
        /// <summary>
        /// Takes the palette as a file name crossing as a BSTR, not as in-memory data. Whether the
        /// file can be read is only known after the call: either through the bool result or through
        /// an exception. UseErrorDiffusion has the same meaning slot as in the other palette calls.
        /// </summary>
        [DispId(34)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        bool OpMatchToPalette(
                                #region Parameter PaletteFileName of Method OpMatchToPalette(System.String,System.Boolean)
                                #region In (Attribute)
                                [In]
                                #endregion
                                #region MarshalAs (Attribute)
                                [MarshalAs(UnmanagedType.BStr)]
                                #endregion
                                #region Type: System.String
                                string
                                #endregion
                                #endregion
                                PaletteFileName, 
                                #region Parameter UseErrorDiffusion of Method OpMatchToPalette(System.String,System.Boolean)
                                #region In (Attribute)
                                [In]
                                #endregion
                                #region Type: System.Boolean
                                bool
                                #endregion
                                #endregion
                                UseErrorDiffusion);
        
        #region DispId(35)
        /// <summary>
        /// Writes to the named file and reports through a bool. Its argument is a path, the same
        /// kind OpMatchToPalette reads, so a file saved here can be passed to that method by name.
        /// The declaration says nothing about what the file contains.
        /// </summary>
        [DispId(35)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        bool SavePalette(
                           #region Parameter FileName of Method SavePalette(System.String)
                           #region In (Attribute)
                           [In]
                           #endregion
                           #region MarshalAs (Attribute)
                           [MarshalAs(UnmanagedType.BStr)]
                           #endregion
                           #region Type: System.String
                           string
                           #endregion
                           #endregion
                           FileName);
        
        #region DispId(36)
        /// <summary>
        /// PercentBlur is a short, so values such as 50 or 150 fit, and so do negatives. The type
        /// enforces no 0–100 range, and any limit is applied by the control. The method is void, so
        /// an out-of-range value can be rejected only by an exception.
        /// </summary>
        [DispId(36)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpBlur(
                      #region Parameter PercentBlur of Method OpBlur(System.Int16)
                      #region In (Attribute)
                      [In]
                      #endregion
                      #region Type: System.Int16
                      short
                      #endregion
                      #endregion
                      PercentBlur);
        
        #region DispId(37)
        /// <summary>
        /// Mirrors OpBlur: one short percentage, no result. A C# int literal within short range
        /// converts implicitly when it is a constant. An int variable needs an explicit cast, and
        /// unchecked casts wrap values above 32767.
        /// </summary>
        [DispId(37)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpSharpen(
                         #region Parameter PercentSharpen of Method OpSharpen(System.Int16)
                         #region In (Attribute)
                         [In]
                         #endregion
                         #region Type: System.Int16
                         short
                         #endregion
                         #endregion
                         PercentSharpen);
        
        #region DispId(38)
        /// <summary>
        /// No arguments and no result, so the filter is entirely fixed by the control. There is
        /// nothing for a caller to configure or check except the exception raised on a failing
        /// HRESULT.
        /// </summary>
        [DispId(38)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpDetectEdges();
        
        #region DispId(39)
        /// <summary>
        /// Parameterless and void. The effect it applies has no tunable strength in this signature,
        /// unlike OpBlur or OpSharpen, which take a percentage.
        /// </summary>
        [DispId(39)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpEmboss();
        
        #region DispId(40)
        /// <summary>
        /// Same shape as OpEmboss, under a separate DispId (40 rather than 39). Late-bound callers
        /// that select by dispatch ID must not mix the two numbers up, because both have identical
        /// signatures.
        /// </summary>
        [DispId(40)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpEngrave();
        
        #region DispId(41)
        /// <summary>
        /// A single short percentage, with the same marshaling and range notes as OpBlur and
        /// OpSharpen. The type accepts negative values, and any meaning they have is decided by the
        /// control.
        /// </summary>
        [DispId(41)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpSoften(
                        #region Parameter PercentSoften of Method OpSoften(System.Int16)
                        #region In (Attribute)
                        [In]
                        #endregion
                        #region Type: System.Int16
                        short
                        #endregion
                        #endregion
                        PercentSoften);
        
        #region DispId(43)
        /// <summary>
        /// KernelCols and KernelRows are the only size information in the call. The kernel itself
        /// crosses as one short passed by reference, which gives the control the address of that
        /// short, not an array with a length. For a 3 by 3 kernel the caller passes 3 and 3. Any
        /// further values read by the control must therefore lie right after that short in the
        /// caller's memory.
        /// </summary>
        [DispId(43)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpConvolve(
                          #region Parameter KernelCols of Method OpConvolve(System.Int16,System.Int16,System.Int16&)
                          #region In (Attribute)
                          [In]
                          #endregion
                          #region Type: System.Int16
                          short
                          #endregion
                          #endregion
                          KernelCols, 
                          #region Parameter KernelRows of Method OpConvolve(System.Int16,System.Int16,System.Int16&)
                          #region In (Attribute)
                          [In]
                          #endregion
                          #region Type: System.Int16
                          short
                          #endregion
                          #endregion
                          KernelRows, 
                          #region Parameter Kernel of Method OpConvolve(System.Int16,System.Int16,System.Int16&)
                          #region In (Attribute)
                          [In]
                          #endregion
                          #region ByRef
                          ref 
                          #endregion
                          #region Type: System.Int16
                          short
                          #endregion
                          #endregion
                          Kernel);
        
        #region DispId(44)
        /// <summary>
        /// Rotation is given in whole degrees as a short, so a value of 90 fits but 1.5 cannot be
        /// expressed. OpRotateFine takes a double for fractional angles. Values outside 0–359, and
        /// negative ones, pass the type unchanged.
        /// </summary>
        [DispId(44)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpRotate(
                        #region Parameter DegreesClockwise of Method OpRotate(System.Int16)
                        #region In (Attribute)
                        [In]
                        #endregion
                        #region Type: System.Int16
                        short
                        #endregion
                        #endregion
                        DegreesClockwise);
        
        #region DispId(45)
        /// <summary>
        /// Parameterless and void, so the control fixes the axis of the transform. Nothing comes
        /// back to confirm the change. Only an exception from a failing HRESULT reports a problem.
        /// </summary>
        [DispId(45)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpMirror();
        
        #region DispId(46)
        /// <summary>
        /// One short percentage. It is typed exactly like OpBrightness's parameter, so calling one
        /// in place of the other compiles silently. The type accepts negative values, and the
        /// control decides whether they mean a reduction.
        /// </summary>
        [DispId(46)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpContrast(
                          #region Parameter Percent of Method OpContrast(System.Int16)
                          #region In (Attribute)
                          [In]
                          #endregion
                          #region Type: System.Int16
                          short
                          #endregion
                          #endregion
                          Percent);
        
        #region DispId(47)
        /// <summary>
        /// Has the same signature shape as OpContrast, under DispId 47 rather than 46. A percentage
        /// of 200 or -50 is a valid short, and the control alone decides what it does with either.
        /// </summary>
        [DispId(47)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpBrightness(
                            #region Parameter Percent of Method OpBrightness(System.Int16)
                            #region In (Attribute)
                            [In]
                            #endregion
                            #region Type: System.Int16
                            short
                            #endregion
                            #endregion
                            Percent);
        
        #region DispId(49)
        /// <summary>
        /// No arguments and no result. The inversion has no configurable input in this declaration.
        /// </summary>
        [DispId(49)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpNegative();
        
        #region DispId(50)
        /// <summary>
        /// Three shorts in red, green, blue order. Because all three share one type, passing them
        /// in the wrong order still compiles and is only visible in the image. Each value is
        /// independent, so for example 100, 120, 80 sends three separate adjustments.
        /// </summary>
        [DispId(50)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpRGBAdjust(
                           #region Parameter PercentRed of Method OpRGBAdjust(System.Int16,System.Int16,System.Int16)
                           #region In (Attribute)
                           [In]
                           #endregion
                           #region Type: System.Int16
                           short
                           #endregion
                           #endregion
                           PercentRed, 
                           #region Parameter PercentGreen of Method OpRGBAdjust(System.Int16,System.Int16,System.Int16)
                           #region In (Attribute)
                           [In]
                           #endregion
                           #region Type: System.Int16
                           short
                           #endregion
                           #endregion
                           PercentGreen, 
                           #region Parameter PercentBlue of Method OpRGBAdjust(System.Int16,System.Int16,System.Int16)
                           #region In (Attribute)
                           [In]
                           #endregion
                           #region Type: System.Int16
                           short
                           #endregion
                           #endregion
                           PercentBlue);
        
        #region DispId(51)
        /// <summary>
        /// Parameterless and void, like OpDetectEdges, but under its own DispId (51). The variant
        /// of edge detection is fixed by the control, with nothing to tune from the caller.
        /// </summary>
        [DispId(51)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpRobertsCrossEdgeDetect();
        
        #region DispId(52)
        /// <summary>
        /// No parameters, so any strength or threshold it uses is internal to the control. Failure
        /// surfaces only as an exception.
        /// </summary>
        [DispId(52)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpEnhanceEdges();
        
        #region DispId(53)
        /// <summary>
        /// Parameterless and void. The horizontal and vertical detectors are separate members
        /// (DispIds 53 and 54), not one member with a flag.
        /// </summary>
        [DispId(53)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpDetectHLines();
        
        #region DispId(54)
        /// <summary>
        /// Same shape as OpDetectHLines under DispId 54. Both take no input and return nothing.
        /// </summary>
        [DispId(54)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpDetectVLines();
        
        #region DispId(55)
        /// <summary>
        /// Unlike the horizontal and vertical detectors, the diagonal detector folds its two
        /// directions into one member. A single bool picks which diagonal is used, and it crosses
        /// as VARIANT_BOOL.
        /// </summary>
        [DispId(55)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpDetectDiagonalLines(
                                     #region Parameter Minus45Diagonal of Method OpDetectDiagonalLines(System.Boolean)
                                     #region In (Attribute)
                                     [In]
                                     #endregion
                                     #region Type: System.Boolean
                                     bool
                                     #endregion
                                     #endregion
                                     Minus45Diagonal);
        
        #region DispId(56)
        /// <summary>
        /// No arguments and no result. The structuring element or neighborhood it applies is not
        /// configurable through this signature.
        /// </summary>
        [DispId(56)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpDilation();
        
        #region DispId(57)
        /// <summary>
        /// Parameterless and void. Callers cannot learn how many points were affected, because the
        /// method returns nothing.
        /// </summary>
        [DispId(57)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpIsolatePoints();
        
        #region DispId(58)
        /// <summary>
        /// Radius is a short, so a caller can pass 3 or 10 directly. A radius of 0 or a negative
        /// one passes the type unchanged, and only the control decides how to treat such values.
        /// </summary>
        [DispId(58)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpOilPaint(
                          #region Parameter Radius of Method OpOilPaint(System.Int16)
                          #region In (Attribute)
                          [In]
                          #endregion
                          #region Type: System.Int16
                          short
                          #endregion
                          #endregion
                          Radius);
        
        #region DispId(62)
        /// <summary>
        /// Four shorts: red, green and blue followed by a tolerance, all of the same type, so their
        /// order is positional only. The type does not restrict color components to 0–255, so a
        /// value like 300 reaches the control unchanged.
        /// </summary>
        [DispId(62)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void SetTransparentColorInfo(
                                       #region Parameter Red of Method SetTransparentColorInfo(System.Int16,System.Int16,System.Int16,System.Int16)
                                       #region In (Attribute)
                                       [In]
                                       #endregion
                                       #region Type: System.Int16
                                       short
                                       #endregion
                                       #endregion
                                       Red, 
                                       #region Parameter Green of Method SetTransparentColorInfo(System.Int16,System.Int16,System.Int16,System.Int16)
                                       #region In (Attribute)
                                       [In]
                                       #endregion
                                       #region Type: System.Int16
                                       short
                                       #endregion
                                       #endregion
                                       Green, 
                                       #region Parameter Blue of Method SetTransparentColorInfo(System.Int16,System.Int16,System.Int16,System.Int16)
                                       #region In (Attribute)
                                       [In]
                                       #endregion
                                       #region Type: System.Int16
                                       short
                                       #endregion
                                       #endregion
                                       Blue, 
                                       #region Parameter Tolerance of Method SetTransparentColorInfo(System.Int16,System.Int16,System.Int16,System.Int16)
                                       #region In (Attribute)
                                       [In]
                                       #endregion
                                       #region Type: System.Int16
                                       short
                                       #endregion
                                       #endregion
                                       Tolerance);
        
        #region DispId(63)
        /// <summary>
        /// Mirrors SetTransparentColorInfo's four values as out shorts and adds a bool result. C#
        /// treats all four variables as definitely assigned after the call, whatever the bool says.
        /// The return value is therefore the only way the signature distinguishes a valid answer
        /// from one the control reports as absent or unsuccessful.
        /// </summary>
        [DispId(63)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        bool GetTransparentColorInfo(
                                       #region Parameter Red of Method GetTransparentColorInfo(System.Int16&,System.Int16&,System.Int16&,System.Int16&)
                                       #region Out (Attribute)
                                       [Out]
                                       #endregion
                                       #region ByRef
                                       out 
                                       #endregion
                                       #region Type: System.Int16
                                       short
                                       #endregion
                                       #endregion
                                       Red, 
                                       #region Parameter Green of Method GetTransparentColorInfo(System.Int16&,System.Int16&,System.Int16&,System.Int16&)
                                       #region Out (Attribute)
                                       [Out]
                                       #endregion
                                       #region ByRef
                                       out 
                                       #endregion
                                       #region Type: System.Int16
                                       short
                                       #endregion
                                       #endregion
                                       Green, 
                                       #region Parameter Blue of Method GetTransparentColorInfo(System.Int16&,System.Int16&,System.Int16&,System.Int16&)
                                       #region Out (Attribute)
                                       [Out]
                                       #endregion
                                       #region ByRef
                                       out 
                                       #endregion
                                       #region Type: System.Int16
                                       short
                                       #endregion
                                       #endregion
                                       Blue, 
                                       #region Parameter Tolerance of Method GetTransparentColorInfo(System.Int16&,System.Int16&,System.Int16&,System.Int16&)
                                       #region Out (Attribute)
                                       [Out]
                                       #endregion
                                       #region ByRef
                                       out 
                                       #endregion
                                       #region Type: System.Int16
                                       short
                                       #endregion
                                       #endregion
                                       Tolerance);
        
        #region DispId(67)
        /// <summary>
        /// No arguments and no result. The sound it plays comes from state held inside the control,
        /// and a caller sees failure only as an exception.
        /// </summary>
        [DispId(67)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void PlayImageSound();
        
        #region DispId(68)
        /// <summary>
        /// Works like OpConvolve but passes two kernels by reference. One KernelCols/KernelRows
        /// pair serves both, so both kernels are described by the same dimensions, for example 3
        /// and 3. Each kernel crosses only as the address of one short, so any further elements
        /// read for either must sit after that short in memory.
        /// </summary>
        [DispId(68)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpConvolveTwin(
                              #region Parameter KernelCols of Method OpConvolveTwin(System.Int16,System.Int16,System.Int16&,System.Int16&)
                              #region In (Attribute)
                              [In]
                              #endregion
                              #region Type: System.Int16
                              short
                              #endregion
                              #endregion
                              KernelCols, 
                              #region Parameter KernelRows of Method OpConvolveTwin(System.Int16,System.Int16,System.Int16&,System.Int16&)
                              #region In (Attribute)
                              [In]
                              #endregion
                              #region Type: System.Int16
                              short
                              #endregion
                              #endregion
                              KernelRows, 
                              #region Parameter Kernel1 of Method OpConvolveTwin(System.Int16,System.Int16,System.Int16&,System.Int16&)
                              #region In (Attribute)
                              [In]
                              #endregion
                              #region ByRef
                              ref 
                              #endregion
                              #region Type: System.Int16
                              short
                              #endregion
                              #endregion
                              Kernel1, 
                              #region Parameter Kernel2 of Method OpConvolveTwin(System.Int16,System.Int16,System.Int16&,System.Int16&)
                              #region In (Attribute)
                              [In]
                              #endregion
                              #region ByRef
                              ref 
                              #endregion
                              #region Type: System.Int16
                              short
                              #endregion
                              #endregion
                              Kernel2);
        
        #region DispId(69)
        /// <summary>
        /// Returns a bool, unlike OpGaussianBlur, which is void though it also takes only a short
        /// Radius. Callers must check the result here to know whether the control reported success.
        /// </summary>
        [DispId(69)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        bool OpMedianFilter(
                              #region Parameter Radius of Method OpMedianFilter(System.Int16)
                              #region In (Attribute)
                              [In]
                              #endregion
                              #region Type: System.Int16
                              short
                              #endregion
                              #endregion
                              Radius);
        
        #region DispId(70)
        /// <summary>
        /// The rectangle is four ints in left, top, right, bottom order, followed by a short
        /// FeatherVal. Coordinates use int, so values above 32767 fit here even though OpResize
        /// limits dimensions to short. The declaration does not say whether right and bottom are
        /// inclusive or exclusive.
        /// </summary>
        [DispId(70)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void SetOpRectangle(
                              #region Parameter Left of Method SetOpRectangle(System.Int32,System.Int32,System.Int32,System.Int32,System.Int16)
                              #region In (Attribute)
                              [In]
                              #endregion
                              #region Type: System.Int32
                              int
                              #endregion
                              #endregion
                              Left, 
                              #region Parameter Top of Method SetOpRectangle(System.Int32,System.Int32,System.Int32,System.Int32,System.Int16)
                              #region In (Attribute)
                              [In]
                              #endregion
                              #region Type: System.Int32
                              int
                              #endregion
                              #endregion
                              Top, 
                              #region Parameter Right of Method SetOpRectangle(System.Int32,System.Int32,System.Int32,System.Int32,System.Int16)
                              #region In (Attribute)
                              [In]
                              #endregion
                              #region Type: System.Int32
                              int
                              #endregion
                              #endregion
                              Right, 
                              #region Parameter Bottom of Method SetOpRectangle(System.Int32,System.Int32,System.Int32,System.Int32,System.Int16)
                              #region In (Attribute)
                              [In]
                              #endregion
                              #region Type: System.Int32
                              int
                              #endregion
                              #endregion
                              Bottom, 
                              #region Parameter FeatherVal of Method SetOpRectangle(System.Int32,System.Int32,System.Int32,System.Int32,System.Int16)
                              #region In (Attribute)
                              [In]
                              #endregion
                              #region Type: System.Int16
                              short
                              #endregion
                              #endregion
                              FeatherVal);
        
        #region DispId(73)
        /// <summary>
        /// Takes no rectangle. Any region it uses must come from state the control already holds.
        /// SetOpRectangle, CreateFixedRatioOpRectangle and CreateFixedSizeOpRectangle are the
        /// members that pass region values in.
        /// </summary>
        [DispId(73)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpCrop();
        
        #region DispId(76)
        /// <summary>
        /// Parameterless and void. Whatever it discards lives inside the control, and the caller
        /// gets no count of what was removed.
        /// </summary>
        [DispId(76)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void TrimUndoData();
        
        #region DispId(77)
        /// <summary>
        /// Has the same shape as TrimUndoData under DispId 77 rather than 76. Because the two are
        /// otherwise identical, a late-bound caller's DispId choice alone decides which data is
        /// trimmed.
        /// </summary>
        [DispId(77)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void TrimRedoData();
        
        #region DispId(79)
        /// <summary>
        /// Mirrors SetOpRectangle's five values as out parameters, in the same order and types. The
        /// method is void, so the signature gives no separate flag for the case where the control
        /// has no region; the out values are all the caller receives.
        /// </summary>
        [DispId(79)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void GetOpRectangle(
                              #region Parameter Left of Method GetOpRectangle(System.Int32&,System.Int32&,System.Int32&,System.Int32&,System.Int16&)
                              #region Out (Attribute)
                              [Out]
                              #endregion
                              #region ByRef
                              out 
                              #endregion
                              #region Type: System.Int32
                              int
                              #endregion
                              #endregion
                              Left, 
                              #region Parameter Top of Method GetOpRectangle(System.Int32&,System.Int32&,System.Int32&,System.Int32&,System.Int16&)
                              #region Out (Attribute)
                              [Out]
                              #endregion
                              #region ByRef
                              out 
                              #endregion
                              #region Type: System.Int32
                              int
                              #endregion
                              #endregion
                              Top, 
                              #region Parameter Right of Method GetOpRectangle(System.Int32&,System.Int32&,System.Int32&,System.Int32&,System.Int16&)
                              #region Out (Attribute)
                              [Out]
                              #endregion
                              #region ByRef
                              out 
                              #endregion
                              #region Type: System.Int32
                              int
                              #endregion
                              #endregion
                              Right, 
                              #region Parameter Bottom of Method GetOpRectangle(System.Int32&,System.Int32&,System.Int32&,System.Int32&,System.Int16&)
                              #region Out (Attribute)
                              [Out]
                              #endregion
                              #region ByRef
                              out 
                              #endregion
                              #region Type: System.Int32
                              int
                              #endregion
                              #endregion
                              Bottom, 
                              #region Parameter FeatherVal of Method GetOpRectangle(System.Int32&,System.Int32&,System.Int32&,System.Int32&,System.Int16&)
                              #region Out (Attribute)
                              [Out]
                              #endregion
                              #region ByRef
                              out 
                              #endregion
                              #region Type: System.Int16
                              short
                              #endregion
                              #endregion
                              FeatherVal);
        
        #region DispId(81)
        /// <summary>
        /// hDC is a device context handle passed as a 32-bit int, followed by four int bounds. Its
        /// first five parameters match DrawImage's, and PrintSelection and FitRectangle match
        /// DrawImage's DrawSelection and FitRectangle. PrintImage lacks the interpolation and
        /// down-sampling options. The two bools are positional, so swapping them still compiles.
        /// </summary>
        [DispId(81)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void PrintImage(
                          #region Parameter hDC of Method PrintImage(System.Int32,System.Int32,System.Int32,System.Int32,System.Int32,System.Boolean,System.Boolean)
                          #region In (Attribute)
                          [In]
                          #endregion
                          #region Type: System.Int32
                          int
                          #endregion
                          #endregion
                          hDC, 
                          #region Parameter Left of Method PrintImage(System.Int32,System.Int32,System.Int32,System.Int32,System.Int32,System.Boolean,System.Boolean)
                          #region In (Attribute)
                          [In]
                          #endregion
                          #region Type: System.Int32
                          int
                          #endregion
                          #endregion
                          Left, 
                          #region Parameter Top of Method PrintImage(System.Int32,System.Int32,System.Int32,System.Int32,System.Int32,System.Boolean,System.Boolean)
                          #region In (Attribute)
                          [In]
                          #endregion
                          #region Type: System.Int32
                          int
                          #endregion
                          #endregion
                          Top, 
                          #region Parameter Right of Method PrintImage(System.Int32,System.Int32,System.Int32,System.Int32,System.Int32,System.Boolean,System.Boolean)
                          #region In (Attribute)
                          [In]
                          #endregion
                          #region Type: System.Int32
                          int
                          #endregion
                          #endregion
                          Right, 
                          #region Parameter Bottom of Method PrintImage(System.Int32,System.Int32,System.Int32,System.Int32,System.Int32,System.Boolean,System.Boolean)
                          #region In (Attribute)
                          [In]
                          #endregion
                          #region Type: System.Int32
                          int
                          #endregion
                          #endregion
                          Bottom, 
                          #region Parameter PrintSelection of Method PrintImage(System.Int32,System.Int32,System.Int32,System.Int32,System.Int32,System.Boolean,System.Boolean)
                          #region In (Attribute)
                          [In]
                          #endregion
                          #region Type: System.Boolean
                          bool
                          #endregion
                          #endregion
                          PrintSelection, 
                          #region Parameter FitRectangle of Method PrintImage(System.Int32,System.Int32,System.Int32,System.Int32,System.Int32,System.Boolean,System.Boolean)
                          #region In (Attribute)
                          [In]
                          #endregion
                          #region Type: System.Boolean
                          bool
                          #endregion
                          #endregion
                          FitRectangle);
        
        #region DispId(84)
        /// <summary>
        /// Returns two ints through out parameters. Their types match SetDisplayOrigin's
        /// parameters, so a value read here can be passed back there unchanged. There is no result
        /// flag.
        /// </summary>
        [DispId(84)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void GetDisplayOrigin(
                                #region Parameter OriginX of Method GetDisplayOrigin(System.Int32&,System.Int32&)
                                #region Out (Attribute)
                                [Out]
                                #endregion
                                #region ByRef
                                out 
                                #endregion
                                #region Type: System.Int32
                                int
                                #endregion
                                #endregion
                                OriginX, 
                                #region Parameter OriginY of Method GetDisplayOrigin(System.Int32&,System.Int32&)
                                #region Out (Attribute)
                                [Out]
                                #endregion
                                #region ByRef
                                out 
                                #endregion
                                #region Type: System.Int32
                                int
                                #endregion
                                #endregion
                                OriginY);
        
        #region DispId(85)
        /// <summary>
        /// Takes the same two ints that GetDisplayOrigin returns, in X then Y order. Negative
        /// values pass the type, and the control decides how it clamps or uses them.
        /// </summary>
        [DispId(85)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void SetDisplayOrigin(
                                #region Parameter OriginX of Method SetDisplayOrigin(System.Int32,System.Int32)
                                #region In (Attribute)
                                [In]
                                #endregion
                                #region Type: System.Int32
                                int
                                #endregion
                                #endregion
                                OriginX, 
                                #region Parameter OriginY of Method SetDisplayOrigin(System.Int32,System.Int32)
                                #region In (Attribute)
                                [In]
                                #endregion
                                #region Type: System.Int32
                                int
                                #endregion
                                #endregion
                                OriginY);
        
        #region DispId(86)
        /// <summary>
        /// ImageData is marshaled as a VARIANT. A managed byte[] placed in the object reaches the
        /// control as a VARIANT holding a SAFEARRAY of bytes, and other managed types are wrapped
        /// according to standard VARIANT marshaling. Page is the same short as in Load. The bool
        /// result reports what the control accepted.
        /// </summary>
        [DispId(86)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        bool LoadData(
                        #region Parameter ImageData of Method LoadData(System.Object,System.Int16)
                        #region In (Attribute)
                        [In]
                        #endregion
                        #region MarshalAs (Attribute)
                        [MarshalAs(UnmanagedType.Struct)]
                        #endregion
                        #region Type: System.Object
                        object
                        #endregion
                        #endregion
                        ImageData, 
                        #region Parameter Page of Method LoadData(System.Object,System.Int16)
                        #region In (Attribute)
                        [In]
                        #endregion
                        #region Type: System.Int16
                        short
                        #endregion
                        #endregion
                        Page);
        
        #region DispId(87)
        /// <summary>
        /// Takes a bitmap handle as a 32-bit int, not a managed Bitmap object. The caller must pass
        /// a raw handle value obtained elsewhere. The bool result reports whether the control
        /// accepted it.
        /// </summary>
        [DispId(87)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        bool LoadBitmap(
                          #region Parameter BitmapHandle of Method LoadBitmap(System.Int32)
                          #region In (Attribute)
                          [In]
                          #endregion
                          #region Type: System.Int32
                          int
                          #endregion
                          #endregion
                          BitmapHandle);
        
        #region DispId(88)
        /// <summary>
        /// Returns whatever VARIANT the control produces, unwrapped into a managed object. Its
        /// exact runtime type depends on what the VARIANT holds, so callers must test or cast the
        /// result. Its declared type matches LoadDIB's parameter, so it can be passed back there
        /// without conversion.
        /// </summary>
        [DispId(88)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        #region Return Type: System.Object
        [return: MarshalAs(UnmanagedType.Struct)]
        #endregion
        object GetDIB();
        
        #region DispId(89)
        /// <summary>
        /// Takes a VARIANT-marshaled object. It accepts the same declared type GetDIB returns,
        /// which lets a DIB fetched from one control be handed to this one. A bool result reports
        /// whether the control accepted the data.
        /// </summary>
        [DispId(89)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        bool LoadDIB(
                       #region Parameter DIB of Method LoadDIB(System.Object)
                       #region In (Attribute)
                       [In]
                       #endregion
                       #region MarshalAs (Attribute)
                       [MarshalAs(UnmanagedType.Struct)]
                       #endregion
                       #region Type: System.Object
                       object
                       #endregion
                       #endregion
                       DIB);
        
        #region DispId(90)
        /// <summary>
        /// Returns a VARIANT as object, after encoding the image with the given FormatType enum
        /// member. The managed type of the result is set by what the control puts in the VARIANT.
        /// Callers should inspect it before casting, for example to byte[].
        /// </summary>
        [DispId(90)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        #region Return Type: System.Object
        [return: MarshalAs(UnmanagedType.Struct)]
        #endregion
        object SaveToMemory(
                              #region Parameter Format of Method SaveToMemory(POLYIMAGE2Lib.FormatType)
                              #region In (Attribute)
                              [In]
                              #endregion
                              #region Type: POLYIMAGE2Lib.FormatType
                              FormatType
                              #endregion
                              #endregion
                              Format);
        
        #region DispId(91)
        /// <summary>
        /// Takes a path plus a box size given as two shorts. Neither dimension can exceed 32767,
        /// and the bool result reports the outcome. Whether the aspect ratio is kept within the box
        /// is decided by the control.
        /// </summary>
        [DispId(91)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        bool LoadThumbnail(
                             #region Parameter ImageName of Method LoadThumbnail(System.String,System.Int16,System.Int16)
                             #region In (Attribute)
                             [In]
                             #endregion
                             #region MarshalAs (Attribute)
                             [MarshalAs(UnmanagedType.BStr)]
                             #endregion
                             #region Type: System.String
                             string
                             #endregion
                             #endregion
                             ImageName, 
                             #region Parameter BoxWidth of Method LoadThumbnail(System.String,System.Int16,System.Int16)
                             #region In (Attribute)
                             [In]
                             #endregion
                             #region Type: System.Int16
                             short
                             #endregion
                             #endregion
                             BoxWidth, 
                             #region Parameter BoxHeight of Method LoadThumbnail(System.String,System.Int16,System.Int16)
                             #region In (Attribute)
                             [In]
                             #endregion
                             #region Type: System.Int16
                             short
                             #endregion
                             #endregion
                             BoxHeight);
        
        #region DispId(102)
        /// <summary>
        /// NewBitsPerPixel is an int here, while the nBits parameters of OpReduceColors and
        /// OpMatchStandardPalette are shorts. Passing a short to this method widens implicitly, but
        /// passing this int to those methods needs a cast.
        /// </summary>
        [DispId(102)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        bool OpIncreaseBitsPerPixel(
                                      #region Parameter NewBitsPerPixel of Method OpIncreaseBitsPerPixel(System.Int32)
                                      #region In (Attribute)
                                      [In]
                                      #endregion
                                      #region Type: System.Int32
                                      int
                                      #endregion
                                      #endregion
                                      NewBitsPerPixel);
        
        #region DispId(103)
        /// <summary>
        /// Parameterless and void. It returns no indication of whether anything was loaded, so
        /// callers that need that answer must get it some other way.
        /// </summary>
        [DispId(103)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void Unload();
        
        #region DispId(104)
        /// <summary>
        /// SourceImageBox is marshaled as an IDispatch pointer. The control therefore sees only the
        /// dispatch interface of the object passed, not this vtable layout, and the object has to
        /// support IDispatch. The bool result reports whether the copy was accepted.
        /// </summary>
        [DispId(104)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        bool CopyFrom(
                        #region Parameter SourceImageBox of Method CopyFrom(System.Object)
                        #region In (Attribute)
                        [In]
                        #endregion
                        #region MarshalAs (Attribute)
                        [MarshalAs(UnmanagedType.IDispatch)]
                        #endregion
                        #region Type: System.Object
                        object
                        #endregion
                        #endregion
                        SourceImageBox);
        
        #region DispId(106)
        /// <summary>
        /// One BStr path in, one bool out. Like the other save calls, a false result and a thrown
        /// exception are distinct outcomes.
        /// </summary>
        [DispId(106)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        bool SaveCamera_Info(
                               #region Parameter InfoSaveName of Method SaveCamera_Info(System.String)
                               #region In (Attribute)
                               [In]
                               #endregion
                               #region MarshalAs (Attribute)
                               [MarshalAs(UnmanagedType.BStr)]
                               #endregion
                               #region Type: System.String
                               string
                               #endregion
                               #endregion
                               InfoSaveName);
        
        #region DispId(108)
        /// <summary>
        /// X and Y are ints, the text is a BSTR and Opacity is a short. The type does not enforce
        /// an opacity range such as 0–100 or 0–255. The method returns nothing, so any measuring
        /// has to happen beforehand, for example through GetTextExtent with the same string.
        /// </summary>
        [DispId(108)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void DrawText(
                        #region Parameter X of Method DrawText(System.Int32,System.Int32,System.String,System.Int16)
                        #region In (Attribute)
                        [In]
                        #endregion
                        #region Type: System.Int32
                        int
                        #endregion
                        #endregion
                        X, 
                        #region Parameter Y of Method DrawText(System.Int32,System.Int32,System.String,System.Int16)
                        #region In (Attribute)
                        [In]
                        #endregion
                        #region Type: System.Int32
                        int
                        #endregion
                        #endregion
                        Y, 
                        #region Parameter Text of Method DrawText(System.Int32,System.Int32,System.String,System.Int16)
                        #region In (Attribute)
                        [In]
                        #endregion
                        #region MarshalAs (Attribute)
                        [MarshalAs(UnmanagedType.BStr)]
                        #endregion
                        #region Type: System.String
                        string
                        #endregion
                        #endregion
                        Text, 
                        #region Parameter Opacity of Method DrawText(System.Int32,System.Int32,System.String,System.Int16)
                        #region In (Attribute)
                        [In]
                        #endregion
                        #region Type: System.Int16
                        short
                        #endregion
                        #endregion
                        Opacity);
        
        #region DispId(110)
        /// <summary>
        /// Text goes in as a BSTR, and width and height come back as out ints. C# treats them as
        /// assigned after the call. The same ints can feed DrawText's X and Y arithmetic directly,
        /// for example to centre text at X = (boxWidth - Width) / 2.
        /// </summary>
        [DispId(110)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void GetTextExtent(
                             #region Parameter Text of Method GetTextExtent(System.String,System.Int32&,System.Int32&)
                             #region In (Attribute)
                             [In]
                             #endregion
                             #region MarshalAs (Attribute)
                             [MarshalAs(UnmanagedType.BStr)]
                             #endregion
                             #region Type: System.String
                             string
                             #endregion
                             #endregion
                             Text, 
                             #region Parameter Width of Method GetTextExtent(System.String,System.Int32&,System.Int32&)
                             #region Out (Attribute)
                             [Out]
                             #endregion
                             #region ByRef
                             out 
                             #endregion
                             #region Type: System.Int32
                             int
                             #endregion
                             #endregion
                             Width, 
                             #region Parameter Height of Method GetTextExtent(System.String,System.Int32&,System.Int32&)
                             #region Out (Attribute)
                             [Out]
                             #endregion
                             #region ByRef
                             out 
                             #endregion
                             #region Type: System.Int32
                             int
                             #endregion
                             #endregion
                             Height);
        
        #region DispId(111)
        /// <summary>
        /// Returns a device context as an int. That is the same type ReleaseImageDC accepts, so the
        /// returned value can be passed to it unchanged. The signature does not say whether a zero
        /// return stands for failure.
        /// </summary>
        [DispId(111)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        #region Return Type: System.Int32
        int
        #endregion
        GetImageDC();
        
        #region DispId(112)
        /// <summary>
        /// Takes the int device context that GetImageDC returns. It is void, so a wrong or stale
        /// handle can be reported only as an exception.
        /// </summary>
        [DispId(112)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void ReleaseImageDC(
                              #region Parameter hDC of Method ReleaseImageDC(System.Int32)
                              #region In (Attribute)
                              [In]
                              #endregion
                              #region Type: System.Int32
                              int
                              #endregion
                              #endregion
                              hDC);
        
        #region DispId(113)
        /// <summary>
        /// Nine positional parameters: a device context as int, four int bounds, three bools, and
        /// the DownSampleType also used by OpResize. DrawSelection, FitRectangle and Interpolate
        /// are adjacent bools, so reordering them compiles silently. The first seven parameters
        /// line up with PrintImage's.
        /// </summary>
        [DispId(113)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void DrawImage(
                         #region Parameter hDC of Method DrawImage(System.Int32,System.Int32,System.Int32,System.Int32,System.Int32,System.Boolean,System.Boolean,System.Boolean,POLYIMAGE2Lib.DownSampleType)
                         #region In (Attribute)
                         [In]
                         #endregion
                         #region Type: System.Int32
                         int
                         #endregion
                         #endregion
                         hDC, 
                         #region Parameter Left of Method DrawImage(System.Int32,System.Int32,System.Int32,System.Int32,System.Int32,System.Boolean,System.Boolean,System.Boolean,POLYIMAGE2Lib.DownSampleType)
                         #region In (Attribute)
                         [In]
                         #endregion
                         #region Type: System.Int32
                         int
                         #endregion
                         #endregion
                         Left, 
                         #region Parameter Top of Method DrawImage(System.Int32,System.Int32,System.Int32,System.Int32,System.Int32,System.Boolean,System.Boolean,System.Boolean,POLYIMAGE2Lib.DownSampleType)
                         #region In (Attribute)
                         [In]
                         #endregion
                         #region Type: System.Int32
                         int
                         #endregion
                         #endregion
                         Top, 
                         #region Parameter Right of Method DrawImage(System.Int32,System.Int32,System.Int32,System.Int32,System.Int32,System.Boolean,System.Boolean,System.Boolean,POLYIMAGE2Lib.DownSampleType)
                         #region In (Attribute)
                         [In]
                         #endregion
                         #region Type: System.Int32
                         int
                         #endregion
                         #endregion
                         Right, 
                         #region Parameter Bottom of Method DrawImage(System.Int32,System.Int32,System.Int32,System.Int32,System.Int32,System.Boolean,System.Boolean,System.Boolean,POLYIMAGE2Lib.DownSampleType)
                         #region In (Attribute)
                         [In]
                         #endregion
                         #region Type: System.Int32
                         int
                         #endregion
                         #endregion
                         Bottom, 
                         #region Parameter DrawSelection of Method DrawImage(System.Int32,System.Int32,System.Int32,System.Int32,System.Int32,System.Boolean,System.Boolean,System.Boolean,POLYIMAGE2Lib.DownSampleType)
                         #region In (Attribute)
                         [In]
                         #endregion
                         #region Type: System.Boolean
                         bool
                         #endregion
                         #endregion
                         DrawSelection, 
                         #region Parameter FitRectangle of Method DrawImage(System.Int32,System.Int32,System.Int32,System.Int32,System.Int32,System.Boolean,System.Boolean,System.Boolean,POLYIMAGE2Lib.DownSampleType)
                         #region In (Attribute)
                         [In]
                         #endregion
                         #region Type: System.Boolean
                         bool
                         #endregion
                         #endregion
                         FitRectangle, 
                         #region Parameter Interpolate of Method DrawImage(System.Int32,System.Int32,System.Int32,System.Int32,System.Int32,System.Boolean,System.Boolean,System.Boolean,POLYIMAGE2Lib.DownSampleType)
                         #region In (Attribute)
                         [In]
                         #endregion
                         #region Type: System.Boolean
                         bool
                         #endregion
                         #endregion
                         Interpolate, 
                         #region Parameter DSMethod of Method DrawImage(System.Int32,System.Int32,System.Int32,System.Int32,System.Int32,System.Boolean,System.Boolean,System.Boolean,POLYIMAGE2Lib.DownSampleType)
                         #region In (Attribute)
                         [In]
                         #endregion
                         #region Type: POLYIMAGE2Lib.DownSampleType
                         DownSampleType
                         #endregion
                         #endregion
                         DSMethod);
        
        #region DispId(114)
        /// <summary>
        /// SourceImageBox crosses as IDispatch, as in CopyFrom. X and Y are int offsets, while
        /// Opacity and FeatherVal are shorts. FeatherVal has the same type as the feather argument
        /// of SetOpRectangle. The bool result reports the outcome the control decides.
        /// </summary>
        [DispId(114)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        bool MergeImage(
                          #region Parameter SourceImageBox of Method MergeImage(System.Object,System.Int32,System.Int32,System.Int16,System.Int16)
                          #region In (Attribute)
                          [In]
                          #endregion
                          #region MarshalAs (Attribute)
                          [MarshalAs(UnmanagedType.IDispatch)]
                          #endregion
                          #region Type: System.Object
                          object
                          #endregion
                          #endregion
                          SourceImageBox, 
                          #region Parameter X of Method MergeImage(System.Object,System.Int32,System.Int32,System.Int16,System.Int16)
                          #region In (Attribute)
                          [In]
                          #endregion
                          #region Type: System.Int32
                          int
                          #endregion
                          #endregion
                          X, 
                          #region Parameter Y of Method MergeImage(System.Object,System.Int32,System.Int32,System.Int16,System.Int16)
                          #region In (Attribute)
                          [In]
                          #endregion
                          #region Type: System.Int32
                          int
                          #endregion
                          #endregion
                          Y, 
                          #region Parameter Opacity of Method MergeImage(System.Object,System.Int32,System.Int32,System.Int16,System.Int16)
                          #region In (Attribute)
                          [In]
                          #endregion
                          #region Type: System.Int16
                          short
                          #endregion
                          #endregion
                          Opacity, 
                          #region Parameter FeatherVal of Method MergeImage(System.Object,System.Int32,System.Int32,System.Int16,System.Int16)
                          #region In (Attribute)
                          [In]
                          #endregion
                          #region Type: System.Int16
                          short
                          #endregion
                          #endregion
                          FeatherVal);
        
        #region DispId(116)
        /// <summary>
        /// Takes one double ratio named Width2HeightRatio. Going by that name, a 4:3 shape is
        /// passed as 4.0 / 3.0, about 1.333, and 16:9 as about 1.778. Zero, negative and non-finite
        /// doubles all pass the type.
        /// </summary>
        [DispId(116)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void CreateFixedRatioOpRectangle(
                                           #region Parameter Width2HeightRatio of Method CreateFixedRatioOpRectangle(System.Double)
                                           #region In (Attribute)
                                           [In]
                                           #endregion
                                           #region Type: System.Double
                                           double
                                           #endregion
                                           #endregion
                                           Width2HeightRatio);
        
        #region DispId(117)
        /// <summary>
        /// Width and Height are ints, unlike OpResize's shorts. The method is void, so a size the
        /// control cannot use is reported only through an exception.
        /// </summary>
        [DispId(117)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void CreateFixedSizeOpRectangle(
                                          #region Parameter Width of Method CreateFixedSizeOpRectangle(System.Int32,System.Int32)
                                          #region In (Attribute)
                                          [In]
                                          #endregion
                                          #region Type: System.Int32
                                          int
                                          #endregion
                                          #endregion
                                          Width, 
                                          #region Parameter Height of Method CreateFixedSizeOpRectangle(System.Int32,System.Int32)
                                          #region In (Attribute)
                                          [In]
                                          #endregion
                                          #region Type: System.Int32
                                          int
                                          #endregion
                                          #endregion
                                          Height);
        
        #region DispId(119)
        /// <summary>
        /// Effect is a TransitionEffectType enum member, EffectSpeed is a short and Dissolve is a
        /// bool. Nothing in the signature returns when the effect finishes, and it gives no result.
        /// </summary>
        [DispId(119)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void DisplayWithEffect(
                                 #region Parameter Effect of Method DisplayWithEffect(POLYIMAGE2Lib.TransitionEffectType,System.Int16,System.Boolean)
                                 #region In (Attribute)
                                 [In]
                                 #endregion
                                 #region Type: POLYIMAGE2Lib.TransitionEffectType
                                 TransitionEffectType
                                 #endregion
                                 #endregion
                                 Effect, 
                                 #region Parameter EffectSpeed of Method DisplayWithEffect(POLYIMAGE2Lib.TransitionEffectType,System.Int16,System.Boolean)
                                 #region In (Attribute)
                                 [In]
                                 #endregion
                                 #region Type: System.Int16
                                 short
                                 #endregion
                                 #endregion
                                 EffectSpeed, 
                                 #region Parameter Dissolve of Method DisplayWithEffect(POLYIMAGE2Lib.TransitionEffectType,System.Int16,System.Boolean)
                                 #region In (Attribute)
                                 [In]
                                 #endregion
                                 #region Type: System.Boolean
                                 bool
                                 #endregion
                                 #endregion
                                 Dissolve);
        
        #region DispId(120)
        /// <summary>
        /// Width and Height are ints, and the fill color is three shorts in red, green, blue order.
        /// The color type does not limit components to 0–255, so, for example, 256 passes through
        /// to the control unchanged.
        /// </summary>
        [DispId(120)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void NewImage(
                        #region Parameter Width of Method NewImage(System.Int32,System.Int32,System.Int16,System.Int16,System.Int16)
                        #region In (Attribute)
                        [In]
                        #endregion
                        #region Type: System.Int32
                        int
                        #endregion
                        #endregion
                        Width, 
                        #region Parameter Height of Method NewImage(System.Int32,System.Int32,System.Int16,System.Int16,System.Int16)
                        #region In (Attribute)
                        [In]
                        #endregion
                        #region Type: System.Int32
                        int
                        #endregion
                        #endregion
                        Height, 
                        #region Parameter Red of Method NewImage(System.Int32,System.Int32,System.Int16,System.Int16,System.Int16)
                        #region In (Attribute)
                        [In]
                        #endregion
                        #region Type: System.Int16
                        short
                        #endregion
                        #endregion
                        Red, 
                        #region Parameter Green of Method NewImage(System.Int32,System.Int32,System.Int16,System.Int16,System.Int16)
                        #region In (Attribute)
                        [In]
                        #endregion
                        #region Type: System.Int16
                        short
                        #endregion
                        #endregion
                        Green, 
                        #region Parameter Blue of Method NewImage(System.Int32,System.Int32,System.Int16,System.Int16,System.Int16)
                        #region In (Attribute)
                        [In]
                        #endregion
                        #region Type: System.Int16
                        short
                        #endregion
                        #endregion
                        Blue);
        
        #region DispId(121)
        /// <summary>
        /// XPos and YPos are int inputs, and the three components come back as out shorts. The bool
        /// result is the only sign of whether the position was usable. C# still treats Red, Green
        /// and Blue as assigned after every call that returns.
        /// </summary>
        [DispId(121)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        bool GetPixelColor(
                             #region Parameter XPos of Method GetPixelColor(System.Int32,System.Int32,System.Int16&,System.Int16&,System.Int16&)
                             #region In (Attribute)
                             [In]
                             #endregion
                             #region Type: System.Int32
                             int
                             #endregion
                             #endregion
                             XPos, 
                             #region Parameter YPos of Method GetPixelColor(System.Int32,System.Int32,System.Int16&,System.Int16&,System.Int16&)
                             #region In (Attribute)
                             [In]
                             #endregion
                             #region Type: System.Int32
                             int
                             #endregion
                             #endregion
                             YPos, 
                             #region Parameter Red of Method GetPixelColor(System.Int32,System.Int32,System.Int16&,System.Int16&,System.Int16&)
                             #region Out (Attribute)
                             [Out]
                             #endregion
                             #region ByRef
                             out 
                             #endregion
                             #region Type: System.Int16
                             short
                             #endregion
                             #endregion
                             Red, 
                             #region Parameter Green of Method GetPixelColor(System.Int32,System.Int32,System.Int16&,System.Int16&,System.Int16&)
                             #region Out (Attribute)
                             [Out]
                             #endregion
                             #region ByRef
                             out 
                             #endregion
                             #region Type: System.Int16
                             short
                             #endregion
                             #endregion
                             Green, 
                             #region Parameter Blue of Method GetPixelColor(System.Int32,System.Int32,System.Int16&,System.Int16&,System.Int16&)
                             #region Out (Attribute)
                             [Out]
                             #endregion
                             #region ByRef
                             out 
                             #endregion
                             #region Type: System.Int16
                             short
                             #endregion
                             #endregion
                             Blue);
        
        #region DispId(122)
        /// <summary>
        /// Parameterless, returning a bool. Which images count as bilevel, and what it returns for
        /// other images, is decided by the control.
        /// </summary>
        [DispId(122)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        bool BilevelImageIsBlank();
        
        #region DispId(128)
        /// <summary>
        /// Converts an image point to control coordinates using two int inputs and two int outputs.
        /// There is no result flag, so points outside the image still produce some pair of values.
        /// The outputs are shaped to feed MapControlToImage directly.
        /// </summary>
        [DispId(128)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void MapImageToControl(
                                 #region Parameter ImageX of Method MapImageToControl(System.Int32,System.Int32,System.Int32&,System.Int32&)
                                 #region In (Attribute)
                                 [In]
                                 #endregion
                                 #region Type: System.Int32
                                 int
                                 #endregion
                                 #endregion
                                 ImageX, 
                                 #region Parameter ImageY of Method MapImageToControl(System.Int32,System.Int32,System.Int32&,System.Int32&)
                                 #region In (Attribute)
                                 [In]
                                 #endregion
                                 #region Type: System.Int32
                                 int
                                 #endregion
                                 #endregion
                                 ImageY, 
                                 #region Parameter ControlX of Method MapImageToControl(System.Int32,System.Int32,System.Int32&,System.Int32&)
                                 #region Out (Attribute)
                                 [Out]
                                 #endregion
                                 #region ByRef
                                 out 
                                 #endregion
                                 #region Type: System.Int32
                                 int
                                 #endregion
                                 #endregion
                                 ControlX, 
                                 #region Parameter ControlY of Method MapImageToControl(System.Int32,System.Int32,System.Int32&,System.Int32&)
                                 #region Out (Attribute)
                                 [Out]
                                 #endregion
                                 #region ByRef
                                 out 
                                 #endregion
                                 #region Type: System.Int32
                                 int
                                 #endregion
                                 #endregion
                                 ControlY);
        
        #region DispId(129)
        /// <summary>
        /// The reverse of MapImageToControl, with the same two-in, two-out int shape.
        /// Round-tripping a point through both calls may not return the exact start, because the
        /// mapping can involve scaling. The declaration gives no rounding rule.
        /// </summary>
        [DispId(129)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void MapControlToImage(
                                 #region Parameter ControlX of Method MapControlToImage(System.Int32,System.Int32,System.Int32&,System.Int32&)
                                 #region In (Attribute)
                                 [In]
                                 #endregion
                                 #region Type: System.Int32
                                 int
                                 #endregion
                                 #endregion
                                 ControlX, 
                                 #region Parameter ControlY of Method MapControlToImage(System.Int32,System.Int32,System.Int32&,System.Int32&)
                                 #region In (Attribute)
                                 [In]
                                 #endregion
                                 #region Type: System.Int32
                                 int
                                 #endregion
                                 #endregion
                                 ControlY, 
                                 #region Parameter ImageX of Method MapControlToImage(System.Int32,System.Int32,System.Int32&,System.Int32&)
                                 #region Out (Attribute)
                                 [Out]
                                 #endregion
                                 #region ByRef
                                 out 
                                 #endregion
                                 #region Type: System.Int32
                                 int
                                 #endregion
                                 #endregion
                                 ImageX, 
                                 #region Parameter ImageY of Method MapControlToImage(System.Int32,System.Int32,System.Int32&,System.Int32&)
                                 #region Out (Attribute)
                                 [Out]
                                 #endregion
                                 #region ByRef
                                 out 
                                 #endregion
                                 #region Type: System.Int32
                                 int
                                 #endregion
                                 #endregion
                                 ImageY);
        
        #region DispId(130)
        /// <summary>
        /// Returns a major and minor number as out shorts and has no result flag. A caller
        /// comparing versions should compare Major first and Minor only when the majors are equal,
        /// so 2.10 ranks above 2.9.
        /// </summary>
        [DispId(130)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void GetVersion(
                          #region Parameter Major of Method GetVersion(System.Int16&,System.Int16&)
                          #region Out (Attribute)
                          [Out]
                          #endregion
                          #region ByRef
                          out 
                          #endregion
                          #region Type: System.Int16
                          short
                          #endregion
                          #endregion
                          Major, 
                          #region Parameter Minor of Method GetVersion(System.Int16&,System.Int16&)
                          #region Out (Attribute)
                          [Out]
                          #endregion
                          #region ByRef
                          out 
                          #endregion
                          #region Type: System.Int16
                          short
                          #endregion
                          #endregion
                          Minor);
        
        #region DispId(132)
        /// <summary>
        /// Six positional parameters: a bool, four shorts and a bool. Because the four shorts share
        /// a type, passing Contrast, ColorDepth, Enhance and LightSource out of order compiles
        /// silently. The method is void, so the settings are stored in the control for later calls
        /// without confirmation.
        /// </summary>
        [DispId(132)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void SetCanonCRWParams(
                                 #region Parameter UseCameraDefaults of Method SetCanonCRWParams(System.Boolean,System.Int16,System.Int16,System.Int16,System.Int16,System.Boolean)
                                 #region In (Attribute)
                                 [In]
                                 #endregion
                                 #region Type: System.Boolean
                                 bool
                                 #endregion
                                 #endregion
                                 UseCameraDefaults, 
                                 #region Parameter Contrast of Method SetCanonCRWParams(System.Boolean,System.Int16,System.Int16,System.Int16,System.Int16,System.Boolean)
                                 #region In (Attribute)
                                 [In]
                                 #endregion
                                 #region Type: System.Int16
                                 short
                                 #endregion
                                 #endregion
                                 Contrast, 
                                 #region Parameter ColorDepth of Method SetCanonCRWParams(System.Boolean,System.Int16,System.Int16,System.Int16,System.Int16,System.Boolean)
                                 #region In (Attribute)
                                 [In]
                                 #endregion
                                 #region Type: System.Int16
                                 short
                                 #endregion
                                 #endregion
                                 ColorDepth, 
                                 #region Parameter Enhance of Method SetCanonCRWParams(System.Boolean,System.Int16,System.Int16,System.Int16,System.Int16,System.Boolean)
                                 #region In (Attribute)
                                 [In]
                                 #endregion
                                 #region Type: System.Int16
                                 short
                                 #endregion
                                 #endregion
                                 Enhance, 
                                 #region Parameter LightSource of Method SetCanonCRWParams(System.Boolean,System.Int16,System.Int16,System.Int16,System.Int16,System.Boolean)
                                 #region In (Attribute)
                                 [In]
                                 #endregion
                                 #region Type: System.Int16
                                 short
                                 #endregion
                                 #endregion
                                 LightSource, 
                                 #region Parameter SuppressNoiseFilter of Method SetCanonCRWParams(System.Boolean,System.Int16,System.Int16,System.Int16,System.Int16,System.Boolean)
                                 #region In (Attribute)
                                 [In]
                                 #endregion
                                 #region Type: System.Boolean
                                 bool
                                 #endregion
                                 #endregion
                                 SuppressNoiseFilter);
        
        #region DispId(133)
        /// <summary>
        /// ColorPoint is a ColorPointType enum member, followed by three shorts in red, green, blue
        /// order. The bool result is the only way the signature reports whether the control applied
        /// the point.
        /// </summary>
        [DispId(133)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        bool OpSetColorPoint(
                               #region Parameter ColorPoint of Method OpSetColorPoint(POLYIMAGE2Lib.ColorPointType,System.Int16,System.Int16,System.Int16)
                               #region In (Attribute)
                               [In]
                               #endregion
                               #region Type: POLYIMAGE2Lib.ColorPointType
                               ColorPointType
                               #endregion
                               #endregion
                               ColorPoint, 
                               #region Parameter Red of Method OpSetColorPoint(POLYIMAGE2Lib.ColorPointType,System.Int16,System.Int16,System.Int16)
                               #region In (Attribute)
                               [In]
                               #endregion
                               #region Type: System.Int16
                               short
                               #endregion
                               #endregion
                               Red, 
                               #region Parameter Green of Method OpSetColorPoint(POLYIMAGE2Lib.ColorPointType,System.Int16,System.Int16,System.Int16)
                               #region In (Attribute)
                               [In]
                               #endregion
                               #region Type: System.Int16
                               short
                               #endregion
                               #endregion
                               Green, 
                               #region Parameter Blue of Method OpSetColorPoint(POLYIMAGE2Lib.ColorPointType,System.Int16,System.Int16,System.Int16)
                               #region In (Attribute)
                               [In]
                               #endregion
                               #region Type: System.Int16
                               short
                               #endregion
                               #endregion
                               Blue);
        
        #region DispId(134)
        /// <summary>
        /// DiscardFraction is a double, so fractions such as 0.01 can be expressed. OpAutoContrast
        /// takes the same single double. Both return a bool, so callers can handle them the same
        /// way.
        /// </summary>
        [DispId(134)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        bool OpAutoLevel(
                           #region Parameter DiscardFraction of Method OpAutoLevel(System.Double)
                           #region In (Attribute)
                           [In]
                           #endregion
                           #region Type: System.Double
                           double
                           #endregion
                           #endregion
                           DiscardFraction);
        
        #region DispId(135)
        /// <summary>
        /// Parameterless and void. What counts as extra information is decided by the control, and
        /// the caller gets no count of what was removed.
        /// </summary>
        [DispId(135)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void RemoveExtraInfo();
        
        #region DispId(138)
        /// <summary>
        /// Returns horizontal and vertical density as out shorts. The values round-trip with
        /// SetPhysicalPixelsPerInch, which takes the same two types in the same order. Values above
        /// 32767 cannot be represented.
        /// </summary>
        [DispId(138)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void GetPhysicalPixelsPerInch(
                                        #region Parameter DPI_X of Method GetPhysicalPixelsPerInch(System.Int16&,System.Int16&)
                                        #region Out (Attribute)
                                        [Out]
                                        #endregion
                                        #region ByRef
                                        out 
                                        #endregion
                                        #region Type: System.Int16
                                        short
                                        #endregion
                                        #endregion
                                        DPI_X, 
                                        #region Parameter DPI_Y of Method GetPhysicalPixelsPerInch(System.Int16&,System.Int16&)
                                        #region Out (Attribute)
                                        [Out]
                                        #endregion
                                        #region ByRef
                                        out 
                                        #endregion
                                        #region Type: System.Int16
                                        short
                                        #endregion
                                        #endregion
                                        DPI_Y);
        
        #region DispId(139)
        /// <summary>
        /// Takes two shorts in X then Y order. A density of 300 by 300 fits easily, and zero or
        /// negative values pass the type unchecked.
        /// </summary>
        [DispId(139)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void SetPhysicalPixelsPerInch(
                                        #region Parameter DPI_X of Method SetPhysicalPixelsPerInch(System.Int16,System.Int16)
                                        #region In (Attribute)
                                        [In]
                                        #endregion
                                        #region Type: System.Int16
                                        short
                                        #endregion
                                        #endregion
                                        DPI_X, 
                                        #region Parameter DPI_Y of Method SetPhysicalPixelsPerInch(System.Int16,System.Int16)
                                        #region In (Attribute)
                                        [In]
                                        #endregion
                                        #region Type: System.Int16
                                        short
                                        #endregion
                                        #endregion
                                        DPI_Y);
        
        #region DispId(140)
        /// <summary>
        /// A single bool crossing as VARIANT_BOOL and no result. It is kept apart from the
        /// six-parameter call above it, so it can be changed without resending the other settings.
        /// </summary>
        [DispId(140)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void SetCanonCRWLinear(
                                 #region Parameter Linear of Method SetCanonCRWLinear(System.Boolean)
                                 #region In (Attribute)
                                 [In]
                                 #endregion
                                 #region Type: System.Boolean
                                 bool
                                 #endregion
                                 #endregion
                                 Linear);
        
        #region DispId(142)
        /// <summary>
        /// Shares its first four values, red, green, blue and tolerance, with
        /// SetTransparentColorInfo, in the same order and types. Values prepared for one can be
        /// reused for the other. It is void, so a border the control does not find cannot be told
        /// apart from success.
        /// </summary>
        [DispId(142)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpCropBorder(
                            #region Parameter Red of Method OpCropBorder(System.Int16,System.Int16,System.Int16,System.Int16)
                            #region In (Attribute)
                            [In]
                            #endregion
                            #region Type: System.Int16
                            short
                            #endregion
                            #endregion
                            Red, 
                            #region Parameter Green of Method OpCropBorder(System.Int16,System.Int16,System.Int16,System.Int16)
                            #region In (Attribute)
                            [In]
                            #endregion
                            #region Type: System.Int16
                            short
                            #endregion
                            #endregion
                            Green, 
                            #region Parameter Blue of Method OpCropBorder(System.Int16,System.Int16,System.Int16,System.Int16)
                            #region In (Attribute)
                            [In]
                            #endregion
                            #region Type: System.Int16
                            short
                            #endregion
                            #endregion
                            Blue, 
                            #region Parameter Tolerance of Method OpCropBorder(System.Int16,System.Int16,System.Int16,System.Int16)
                            #region In (Attribute)
                            [In]
                            #endregion
                            #region Type: System.Int16
                            short
                            #endregion
                            #endregion
                            Tolerance);
        
        #region DispId(143)
        /// <summary>
        /// Mask is marshaled as a VARIANT, like LoadData's payload. A managed array inside it
        /// becomes a SAFEARRAY. The bool result reports acceptance. GetAlphaMask returns the same
        /// declared type, so a mask can be read from one control and loaded into another.
        /// </summary>
        [DispId(143)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        bool LoadAlphaMask(
                             #region Parameter Mask of Method LoadAlphaMask(System.Object)
                             #region In (Attribute)
                             [In]
                             #endregion
                             #region MarshalAs (Attribute)
                             [MarshalAs(UnmanagedType.Struct)]
                             #endregion
                             #region Type: System.Object
                             object
                             #endregion
                             #endregion
                             Mask);
        
        #region DispId(144)
        /// <summary>
        /// Returns a VARIANT unwrapped to object, whose runtime type is set by the control. A null
        /// result is possible at the type level, so callers should check before casting.
        /// </summary>
        [DispId(144)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        #region Return Type: System.Object
        [return: MarshalAs(UnmanagedType.Struct)]
        #endregion
        object GetAlphaMask();
        
        #region DispId(145)
        /// <summary>
        /// Parameterless and void. It returns nothing about what changed, so any state it combines
        /// stays inside the control.
        /// </summary>
        [DispId(145)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void MergeTransparency();
        
        #region DispId(146)
        /// <summary>
        /// Six positional parameters: a folder path as BSTR, a short, three adjacent bools and a
        /// double. Portrait, ColorAccuracy and UseDefaultGain share a type and sit side by side, so
        /// their order is easy to get wrong without a compile error. ExposureGain is the only
        /// double.
        /// </summary>
        [DispId(146)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void SetKodakPDCParams(
                                 #region Parameter ProfileFolderPath of Method SetKodakPDCParams(System.String,System.Int16,System.Boolean,System.Boolean,System.Boolean,System.Double)
                                 #region In (Attribute)
                                 [In]
                                 #endregion
                                 #region MarshalAs (Attribute)
                                 [MarshalAs(UnmanagedType.BStr)]
                                 #endregion
                                 #region Type: System.String
                                 string
                                 #endregion
                                 #endregion
                                 ProfileFolderPath, 
                                 #region Parameter LightSource of Method SetKodakPDCParams(System.String,System.Int16,System.Boolean,System.Boolean,System.Boolean,System.Double)
                                 #region In (Attribute)
                                 [In]
                                 #endregion
                                 #region Type: System.Int16
                                 short
                                 #endregion
                                 #endregion
                                 LightSource, 
                                 #region Parameter Portrait of Method SetKodakPDCParams(System.String,System.Int16,System.Boolean,System.Boolean,System.Boolean,System.Double)
                                 #region In (Attribute)
                                 [In]
                                 #endregion
                                 #region Type: System.Boolean
                                 bool
                                 #endregion
                                 #endregion
                                 Portrait, 
                                 #region Parameter ColorAccuracy of Method SetKodakPDCParams(System.String,System.Int16,System.Boolean,System.Boolean,System.Boolean,System.Double)
                                 #region In (Attribute)
                                 [In]
                                 #endregion
                                 #region Type: System.Boolean
                                 bool
                                 #endregion
                                 #endregion
                                 ColorAccuracy, 
                                 #region Parameter UseDefaultGain of Method SetKodakPDCParams(System.String,System.Int16,System.Boolean,System.Boolean,System.Boolean,System.Double)
                                 #region In (Attribute)
                                 [In]
                                 #endregion
                                 #region Type: System.Boolean
                                 bool
                                 #endregion
                                 #endregion
                                 UseDefaultGain, 
                                 #region Parameter ExposureGain of Method SetKodakPDCParams(System.String,System.Int16,System.Boolean,System.Boolean,System.Boolean,System.Double)
                                 #region In (Attribute)
                                 [In]
                                 #endregion
                                 #region Type: System.Double
                                 double
                                 #endregion
                                 #endregion
                                 ExposureGain);
        
        #region DispId(148)
        /// <summary>
        /// Same single-double shape and bool result as OpAutoLevel, under DispId 148 rather than
        /// 134. A DiscardFraction such as 0.005 is representable, and out-of-range values pass the
        /// type.
        /// </summary>
        [DispId(148)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        bool OpAutoContrast(
                              #region Parameter DiscardFraction of Method OpAutoContrast(System.Double)
                              #region In (Attribute)
                              [In]
                              #endregion
                              #region Type: System.Double
                              double
                              #endregion
                              #endregion
                              DiscardFraction);
        
        #region DispId(149)
        /// <summary>
        /// Three shorts in order: SaturationLimit, Hue and ReductionPercent. Because they share a
        /// type, swapping them compiles silently. The bool result reports whether the control
        /// applied the change.
        /// </summary>
        [DispId(149)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        bool OpRemoveRedEye(
                              #region Parameter SaturationLimit of Method OpRemoveRedEye(System.Int16,System.Int16,System.Int16)
                              #region In (Attribute)
                              [In]
                              #endregion
                              #region Type: System.Int16
                              short
                              #endregion
                              #endregion
                              SaturationLimit, 
                              #region Parameter Hue of Method OpRemoveRedEye(System.Int16,System.Int16,System.Int16)
                              #region In (Attribute)
                              [In]
                              #endregion
                              #region Type: System.Int16
                              short
                              #endregion
                              #endregion
                              Hue, 
                              #region Parameter ReductionPercent of Method OpRemoveRedEye(System.Int16,System.Int16,System.Int16)
                              #region In (Attribute)
                              [In]
                              #endregion
                              #region Type: System.Int16
                              short
                              #endregion
                              #endregion
                              ReductionPercent);
        
        #region DispId(150)
        /// <summary>
        /// Parameterless and void like PopUndo, under DispId 150. The signature gives no way to
        /// tell it apart from PopUndo, so only a late-bound caller's DispId or the method name
        /// decides which is invoked.
        /// </summary>
        [DispId(150)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void PeekUndo();
        
        #region DispId(152)
        /// <summary>
        /// GammaFactor is a double, so values such as 2.2 or 0.45 are expressible. Zero and
        /// negative doubles pass the type, and their effect is decided by the control.
        /// </summary>
        [DispId(152)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpGammaAdjust(
                             #region Parameter GammaFactor of Method OpGammaAdjust(System.Double)
                             #region In (Attribute)
                             [In]
                             #endregion
                             #region Type: System.Double
                             double
                             #endregion
                             #endregion
                             GammaFactor);
        
        #region DispId(154)
        /// <summary>
        /// Returns a VARIANT as object. Its managed type, for example a ushort[] or some other
        /// array, depends entirely on what the control puts inside, so callers must inspect it
        /// before casting.
        /// </summary>
        [DispId(154)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        #region Return Type: System.Object
        [return: MarshalAs(UnmanagedType.Struct)]
        #endregion
        object GetImage16();
        
        #region DispId(155)
        /// <summary>
        /// Extends OpConvolve with three short biases in red, green, blue order after the kernel.
        /// As with OpConvolve, the kernel crosses only as the address of one short, with KernelCols
        /// and KernelRows as the sole size data. Negative biases pass the type.
        /// </summary>
        [DispId(155)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpConvolveEx(
                            #region Parameter KernelCols of Method OpConvolveEx(System.Int16,System.Int16,System.Int16&,System.Int16,System.Int16,System.Int16)
                            #region In (Attribute)
                            [In]
                            #endregion
                            #region Type: System.Int16
                            short
                            #endregion
                            #endregion
                            KernelCols, 
                            #region Parameter KernelRows of Method OpConvolveEx(System.Int16,System.Int16,System.Int16&,System.Int16,System.Int16,System.Int16)
                            #region In (Attribute)
                            [In]
                            #endregion
                            #region Type: System.Int16
                            short
                            #endregion
                            #endregion
                            KernelRows, 
                            #region Parameter Kernel of Method OpConvolveEx(System.Int16,System.Int16,System.Int16&,System.Int16,System.Int16,System.Int16)
                            #region In (Attribute)
                            [In]
                            #endregion
                            #region ByRef
                            ref 
                            #endregion
                            #region Type: System.Int16
                            short
                            #endregion
                            #endregion
                            Kernel, 
                            #region Parameter RedBias of Method OpConvolveEx(System.Int16,System.Int16,System.Int16&,System.Int16,System.Int16,System.Int16)
                            #region In (Attribute)
                            [In]
                            #endregion
                            #region Type: System.Int16
                            short
                            #endregion
                            #endregion
                            RedBias, 
                            #region Parameter GreenBias of Method OpConvolveEx(System.Int16,System.Int16,System.Int16&,System.Int16,System.Int16,System.Int16)
                            #region In (Attribute)
                            [In]
                            #endregion
                            #region Type: System.Int16
                            short
                            #endregion
                            #endregion
                            GreenBias, 
                            #region Parameter BlueBias of Method OpConvolveEx(System.Int16,System.Int16,System.Int16&,System.Int16,System.Int16,System.Int16)
                            #region In (Attribute)
                            [In]
                            #endregion
                            #region Type: System.Int16
                            short
                            #endregion
                            #endregion
                            BlueBias);
        
        #region DispId(156)
        /// <summary>
        /// The write-side counterpart of GetPixelColor: two int positions and three short
        /// components. Unlike GetPixelColor it is void, so a position outside the image can be
        /// reported only through an exception.
        /// </summary>
        [DispId(156)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpSetPixelColor(
                               #region Parameter XPos of Method OpSetPixelColor(System.Int32,System.Int32,System.Int16,System.Int16,System.Int16)
                               #region In (Attribute)
                               [In]
                               #endregion
                               #region Type: System.Int32
                               int
                               #endregion
                               #endregion
                               XPos, 
                               #region Parameter YPos of Method OpSetPixelColor(System.Int32,System.Int32,System.Int16,System.Int16,System.Int16)
                               #region In (Attribute)
                               [In]
                               #endregion
                               #region Type: System.Int32
                               int
                               #endregion
                               #endregion
                               YPos, 
                               #region Parameter Red of Method OpSetPixelColor(System.Int32,System.Int32,System.Int16,System.Int16,System.Int16)
                               #region In (Attribute)
                               [In]
                               #endregion
                               #region Type: System.Int16
                               short
                               #endregion
                               #endregion
                               Red, 
                               #region Parameter Green of Method OpSetPixelColor(System.Int32,System.Int32,System.Int16,System.Int16,System.Int16)
                               #region In (Attribute)
                               [In]
                               #endregion
                               #region Type: System.Int16
                               short
                               #endregion
                               #endregion
                               Green, 
                               #region Parameter Blue of Method OpSetPixelColor(System.Int32,System.Int32,System.Int16,System.Int16,System.Int16)
                               #region In (Attribute)
                               [In]
                               #endregion
                               #region Type: System.Int16
                               short
                               #endregion
                               #endregion
                               Blue);
        
        #region DispId(157)
        /// <summary>
        /// Takes a double, so fractional angles such as 1.5 or -0.25 are possible, unlike
        /// OpRotate's whole-degree short. Values of 360 and above pass the type unchanged.
        /// </summary>
        [DispId(157)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpRotateFine(
                            #region Parameter DegreesClockwise of Method OpRotateFine(System.Double)
                            #region In (Attribute)
                            [In]
                            #endregion
                            #region Type: System.Double
                            double
                            #endregion
                            #endregion
                            DegreesClockwise);
        
        #region DispId(158)
        /// <summary>
        /// Three shorts in hue, saturation, value order. Because they share a type, reordering
        /// compiles silently, just as with OpRGBAdjust's three values.
        /// </summary>
        [DispId(158)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpHSVAdjust(
                           #region Parameter PercentHue of Method OpHSVAdjust(System.Int16,System.Int16,System.Int16)
                           #region In (Attribute)
                           [In]
                           #endregion
                           #region Type: System.Int16
                           short
                           #endregion
                           #endregion
                           PercentHue, 
                           #region Parameter PercentSaturation of Method OpHSVAdjust(System.Int16,System.Int16,System.Int16)
                           #region In (Attribute)
                           [In]
                           #endregion
                           #region Type: System.Int16
                           short
                           #endregion
                           #endregion
                           PercentSaturation, 
                           #region Parameter PercentValue of Method OpHSVAdjust(System.Int16,System.Int16,System.Int16)
                           #region In (Attribute)
                           [In]
                           #endregion
                           #region Type: System.Int16
                           short
                           #endregion
                           #endregion
                           PercentValue);
        
        #region DispId(160)
        /// <summary>
        /// Two bools crossing as VARIANT_BOOL and no result. It has the same two-bool shape as
        /// SetGeneralRawParams, so calling one in place of the other compiles. Each writes settings
        /// to the control under its own DispId.
        /// </summary>
        [DispId(160)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void SetNikonNEFParams(
                                 #region Parameter ApplyColorBalance of Method SetNikonNEFParams(System.Boolean,System.Boolean)
                                 #region In (Attribute)
                                 [In]
                                 #endregion
                                 #region Type: System.Boolean
                                 bool
                                 #endregion
                                 #endregion
                                 ApplyColorBalance, 
                                 #region Parameter ApplyGamma of Method SetNikonNEFParams(System.Boolean,System.Boolean)
                                 #region In (Attribute)
                                 [In]
                                 #endregion
                                 #region Type: System.Boolean
                                 bool
                                 #endregion
                                 #endregion
                                 ApplyGamma);
        
        #region DispId(163)
        /// <summary>
        /// One short Radius and void. OpMedianFilter has the same parameter but returns a bool, so
        /// only that call gives a success flag.
        /// </summary>
        [DispId(163)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpGaussianBlur(
                              #region Parameter Radius of Method OpGaussianBlur(System.Int16)
                              #region In (Attribute)
                              [In]
                              #endregion
                              #region Type: System.Int16
                              short
                              #endregion
                              #endregion
                              Radius);
        
        #region DispId(164)
        /// <summary>
        /// Three shorts in Radius, Percentage and Threshold order. The call returns nothing, and a
        /// radius of 0 or a negative threshold passes the type unchecked.
        /// </summary>
        [DispId(164)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void OpUnsharpMask(
                             #region Parameter Radius of Method OpUnsharpMask(System.Int16,System.Int16,System.Int16)
                             #region In (Attribute)
                             [In]
                             #endregion
                             #region Type: System.Int16
                             short
                             #endregion
                             #endregion
                             Radius, 
                             #region Parameter Percentage of Method OpUnsharpMask(System.Int16,System.Int16,System.Int16)
                             #region In (Attribute)
                             [In]
                             #endregion
                             #region Type: System.Int16
                             short
                             #endregion
                             #endregion
                             Percentage, 
                             #region Parameter Threshold of Method OpUnsharpMask(System.Int16,System.Int16,System.Int16)
                             #region In (Attribute)
                             [In]
                             #endregion
                             #region Type: System.Int16
                             short
                             #endregion
                             #endregion
                             Threshold);
        
        #region DispId(165)
        /// <summary>
        /// Same shape as SetNikonNEFParams under DispId 165. The settings are written with no
        /// result, and later loads take them from the control's own state.
        /// </summary>
        [DispId(165)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        void SetGeneralRawParams(
                                   #region Parameter ApplyColorBalance of Method SetGeneralRawParams(System.Boolean,System.Boolean)
                                   #region In (Attribute)
                                   [In]
                                   #endregion
                                   #region Type: System.Boolean
                                   bool
                                   #endregion
                                   #endregion
                                   ApplyColorBalance, 
                                   #region Parameter ApplyGamma of Method SetGeneralRawParams(System.Boolean,System.Boolean)
                                   #region In (Attribute)
                                   [In]
                                   #endregion
                                   #region Type: System.Boolean
                                   bool
                                   #endregion
                                   #endregion
                                   ApplyGamma);
        
        #region DispId(167)
        /// <summary>
        /// Twelve positional parameters describe a headerless file: a path, int width, height and
        /// byte offset, two bools for sample size and byte order, and five shorts. The five shorts
        /// are pad bytes, channel count and three channel indices, followed by a bool for
        /// interleaving. Five adjacent shorts make misordering easy to miss. The bool result
        /// reports whether the control accepted the layout.
        /// </summary>
        [DispId(167)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        bool LoadRaw(
                       #region Parameter ImageName of Method LoadRaw(System.String,System.Int32,System.Int32,System.Int32,System.Boolean,System.Boolean,System.Int16,System.Int16,System.Int16,System.Int16,System.Int16,System.Boolean)
                       #region In (Attribute)
                       [In]
                       #endregion
                       #region MarshalAs (Attribute)
                       [MarshalAs(UnmanagedType.BStr)]
                       #endregion
                       #region Type: System.String
                       string
                       #endregion
                       #endregion
                       ImageName, 
                       #region Parameter Width of Method LoadRaw(System.String,System.Int32,System.Int32,System.Int32,System.Boolean,System.Boolean,System.Int16,System.Int16,System.Int16,System.Int16,System.Int16,System.Boolean)
                       #region In (Attribute)
                       [In]
                       #endregion
                       #region Type: System.Int32
                       int
                       #endregion
                       #endregion
                       Width, 
                       #region Parameter Height of Method LoadRaw(System.String,System.Int32,System.Int32,System.Int32,System.Boolean,System.Boolean,System.Int16,System.Int16,System.Int16,System.Int16,System.Int16,System.Boolean)
                       #region In (Attribute)
                       [In]
                       #endregion
                       #region Type: System.Int32
                       int
                       #endregion
                       #endregion
                       Height, 
                       #region Parameter ImageOffset of Method LoadRaw(System.String,System.Int32,System.Int32,System.Int32,System.Boolean,System.Boolean,System.Int16,System.Int16,System.Int16,System.Int16,System.Int16,System.Boolean)
                       #region In (Attribute)
                       [In]
                       #endregion
                       #region Type: System.Int32
                       int
                       #endregion
                       #endregion
                       ImageOffset, 
                       #region Parameter Bits16 of Method LoadRaw(System.String,System.Int32,System.Int32,System.Int32,System.Boolean,System.Boolean,System.Int16,System.Int16,System.Int16,System.Int16,System.Int16,System.Boolean)
                       #region In (Attribute)
                       [In]
                       #endregion
                       #region Type: System.Boolean
                       bool
                       #endregion
                       #endregion
                       Bits16, 
                       #region Parameter BigEndian of Method LoadRaw(System.String,System.Int32,System.Int32,System.Int32,System.Boolean,System.Boolean,System.Int16,System.Int16,System.Int16,System.Int16,System.Int16,System.Boolean)
                       #region In (Attribute)
                       [In]
                       #endregion
                       #region Type: System.Boolean
                       bool
                       #endregion
                       #endregion
                       BigEndian, 
                       #region Parameter PadByteCount of Method LoadRaw(System.String,System.Int32,System.Int32,System.Int32,System.Boolean,System.Boolean,System.Int16,System.Int16,System.Int16,System.Int16,System.Int16,System.Boolean)
                       #region In (Attribute)
                       [In]
                       #endregion
                       #region Type: System.Int16
                       short
                       #endregion
                       #endregion
                       PadByteCount, 
                       #region Parameter Channels of Method LoadRaw(System.String,System.Int32,System.Int32,System.Int32,System.Boolean,System.Boolean,System.Int16,System.Int16,System.Int16,System.Int16,System.Int16,System.Boolean)
                       #region In (Attribute)
                       [In]
                       #endregion
                       #region Type: System.Int16
                       short
                       #endregion
                       #endregion
                       Channels, 
                       #region Parameter RedIndex of Method LoadRaw(System.String,System.Int32,System.Int32,System.Int32,System.Boolean,System.Boolean,System.Int16,System.Int16,System.Int16,System.Int16,System.Int16,System.Boolean)
                       #region In (Attribute)
                       [In]
                       #endregion
                       #region Type: System.Int16
                       short
                       #endregion
                       #endregion
                       RedIndex, 
                       #region Parameter GreenIndex of Method LoadRaw(System.String,System.Int32,System.Int32,System.Int32,System.Boolean,System.Boolean,System.Int16,System.Int16,System.Int16,System.Int16,System.Int16,System.Boolean)
                       #region In (Attribute)
                       [In]
                       #endregion
                       #region Type: System.Int16
                       short
                       #endregion
                       #endregion
                       GreenIndex, 
                       #region Parameter BlueIndex of Method LoadRaw(System.String,System.Int32,System.Int32,System.Int32,System.Boolean,System.Boolean,System.Int16,System.Int16,System.Int16,System.Int16,System.Int16,System.Boolean)
                       #region In (Attribute)
                       [In]
                       #endregion
                       #region Type: System.Int16
                       short
                       #endregion
                       #endregion
                       BlueIndex, 
                       #region Parameter InterleavedChannels of Method LoadRaw(System.String,System.Int32,System.Int32,System.Int32,System.Boolean,System.Boolean,System.Int16,System.Int16,System.Int16,System.Int16,System.Int16,System.Boolean)
                       #region In (Attribute)
                       [In]
                       #endregion
                       #region Type: System.Boolean
                       bool
                       #endregion
                       #endregion
                       InterleavedChannels);
        
        #region DispId(168)
        /// <summary>
        /// Shares LoadRaw's trailing layout options in the same order from BigEndian onward, but it
        /// has no dimensions or channel count, and it inserts HeaderData as a VARIANT-marshaled
        /// object after the path. Save8BitData takes the sample-size slot that Bits16 holds in
        /// LoadRaw.
        /// </summary>
        [DispId(168)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        bool SaveRaw(
                       #region Parameter SaveName of Method SaveRaw(System.String,System.Object,System.Boolean,System.Boolean,System.Int16,System.Int16,System.Int16,System.Int16,System.Boolean)
                       #region In (Attribute)
                       [In]
                       #endregion
                       #region MarshalAs (Attribute)
                       [MarshalAs(UnmanagedType.BStr)]
                       #endregion
                       #region Type: System.String
                       string
                       #endregion
                       #endregion
                       SaveName, 
                       #region Parameter HeaderData of Method SaveRaw(System.String,System.Object,System.Boolean,System.Boolean,System.Int16,System.Int16,System.Int16,System.Int16,System.Boolean)
                       #region In (Attribute)
                       [In]
                       #endregion
                       #region MarshalAs (Attribute)
                       [MarshalAs(UnmanagedType.Struct)]
                       #endregion
                       #region Type: System.Object
                       object
                       #endregion
                       #endregion
                       HeaderData, 
                       #region Parameter Save8BitData of Method SaveRaw(System.String,System.Object,System.Boolean,System.Boolean,System.Int16,System.Int16,System.Int16,System.Int16,System.Boolean)
                       #region In (Attribute)
                       [In]
                       #endregion
                       #region Type: System.Boolean
                       bool
                       #endregion
                       #endregion
                       Save8BitData, 
                       #region Parameter BigEndian of Method SaveRaw(System.String,System.Object,System.Boolean,System.Boolean,System.Int16,System.Int16,System.Int16,System.Int16,System.Boolean)
                       #region In (Attribute)
                       [In]
                       #endregion
                       #region Type: System.Boolean
                       bool
                       #endregion
                       #endregion
                       BigEndian, 
                       #region Parameter PadByteCount of Method SaveRaw(System.String,System.Object,System.Boolean,System.Boolean,System.Int16,System.Int16,System.Int16,System.Int16,System.Boolean)
                       #region In (Attribute)
                       [In]
                       #endregion
                       #region Type: System.Int16
                       short
                       #endregion
                       #endregion
                       PadByteCount, 
                       #region Parameter RedIndex of Method SaveRaw(System.String,System.Object,System.Boolean,System.Boolean,System.Int16,System.Int16,System.Int16,System.Int16,System.Boolean)
                       #region In (Attribute)
                       [In]
                       #endregion
                       #region Type: System.Int16
                       short
                       #endregion
                       #endregion
                       RedIndex, 
                       #region Parameter GreenIndex of Method SaveRaw(System.String,System.Object,System.Boolean,System.Boolean,System.Int16,System.Int16,System.Int16,System.Int16,System.Boolean)
                       #region In (Attribute)
                       [In]
                       #endregion
                       #region Type: System.Int16
                       short
                       #endregion
                       #endregion
                       GreenIndex, 
                       #region Parameter BlueIndex of Method SaveRaw(System.String,System.Object,System.Boolean,System.Boolean,System.Int16,System.Int16,System.Int16,System.Int16,System.Boolean)
                       #region In (Attribute)
                       [In]
                       #endregion
                       #region Type: System.Int16
                       short
                       #endregion
                       #endregion
                       BlueIndex, 
                       #region Parameter InterleavedChannels of Method SaveRaw(System.String,System.Object,System.Boolean,System.Boolean,System.Int16,System.Int16,System.Int16,System.Int16,System.Boolean)
                       #region In (Attribute)
                       [In]
                       #endregion
                       #region Type: System.Boolean
                       bool
                       #endregion
                       #endregion
                       InterleavedChannels);
        
        #region DispId(171)
        /// <summary>
        /// Parameterless, returning a bool. The clipboard is shared system state, so the outcome
        /// can depend on other processes as well as on this control.
        /// </summary>
        [DispId(171)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        bool CopyToClipboard();
        
        #region DispId(172)
        /// <summary>
        /// Parameterless, returning a bool. Whether anything loadable is on the clipboard is known
        /// only from the result or from an exception raised on a failing HRESULT.
        /// </summary>
        [DispId(172)]
        #endregion
        #region MethodImpl (Attribute)
        [MethodImpl(MethodImplOptions.InternalCall)]
        #endregion
        bool PasteFromClipboard();
    }
    #endregion
}
