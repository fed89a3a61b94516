using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace LantaLix.PrintConnector.Model
{
    internal static class ImageHelper
    {
        /// <summary>
        /// The bitmap as PNG bytes, the form PdfProcessor and XpsPrinter take a stamp in.
        /// </summary>
        internal static byte[] GetPngBytes(Bitmap bitmap)
        {
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }
    }
}
