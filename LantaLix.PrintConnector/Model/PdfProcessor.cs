using System.IO;
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace LantaLix.PrintConnector.Model
{
    public class PdfProcessor
    {
        #region public static byte[] Stamp(byte[] pdfIn, byte[] stamp)

        /// <summary>
        /// The output goes through a temp file, which is read back and deleted, also when stamping
        /// fails.
        /// </summary>
        public static byte[] Stamp(byte[] pdfIn, byte[] stamp)
        {
            var tempFile = Path.GetTempFileName();

            try
            {
                using (Stream outputStream = new FileStream(tempFile, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    PdfReader reader = new PdfReader(pdfIn);
                    PdfStamper stamper = new PdfStamper(reader, outputStream);

                    // loop over every page of the document
                    for (int i = 1; i <= reader.NumberOfPages; i++){
                        PdfContentByte over = stamper.GetOverContent(i);
                        // A new Image is built for each page, because ScaleToFit changes it, and each
                        // page may differ in size.
                        Image image = Image.GetInstance(stamp);

                        // The image is scaled to fit the rotated page without changing its aspect
                        // ratio.
                        image.ScaleToFit(reader.GetPageSizeWithRotation(i).Width, reader.GetPageSizeWithRotation(i).Height);
                        // Centers the scaled image across the page. On a 600-wide page with an
                        // image scaled to 200 wide, x is 200. The image sits on the bottom edge.
                        var x = reader.GetPageSizeWithRotation(i).Width / 2 - image.ScaledWidth / 2;
                        image.SetAbsolutePosition(x, 0);
                        over.AddImage(image);
                    }

                    // Close writes the stamped PDF before the stream is disposed. The bytes must not
                    // be read before this.
                    stamper.Close();
                }

                return System.IO.File.ReadAllBytes(tempFile);
            }
            finally
            {
                System.IO.File.Delete(tempFile);
            }
        }
        #endregion
    }
}
