/*
 * Names the image control's COM interface; CoClass makes `new ImageBox2()` create an
 * ImageBox2Class instance.
 */
namespace POLYIMAGE2Lib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("378EE10E-F9CC-11D4-8075-00902710A4B5"), CoClass(typeof(ImageBox2Class)), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public interface ImageBox2 : IImageBox2
    {
    }
}
