/*
 * Contract for extracting the plain text of the PDF that lienDuPdf designates.
 */
namespace BRIDATO.Util
{
    public interface IOCR
    {
        string GetPlainText(string lienDuPdf);
    }
}
