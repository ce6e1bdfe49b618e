/*
 * Describes what to open at startup: a file path, and whether to open it as a document or use it
 * as a template for a new one.
 */
namespace Polenter.Cytenia.Starting
{
    public class StartingArgument
    {
        public string OpenFile
        {
            get;
            set;
        }

        public OpenMode OpenMode
        {
            get;
            set;
        }
    }

    public enum OpenMode
    {
        OpenDocument,
        CreateDocumentFromTemplate,
    }
}
