// Stand-in for DevExpress.XtraRichEdit.DocumentFormat: a document format by number.
namespace DevExpress.XtraRichEdit
{
    public struct DocumentFormat
    {
        public static readonly DocumentFormat Undefined = new DocumentFormat(0);
        public static readonly DocumentFormat PlainText = new DocumentFormat(1);
        public static readonly DocumentFormat Rtf = new DocumentFormat(2);
        public static readonly DocumentFormat Html = new DocumentFormat(3);
        public static readonly DocumentFormat OpenXml = new DocumentFormat(4);
        public static readonly DocumentFormat Mht = new DocumentFormat(5);
        public static readonly DocumentFormat WordML = new DocumentFormat(6);
        public static readonly DocumentFormat OpenDocument = new DocumentFormat(7);
        public static readonly DocumentFormat ePub = new DocumentFormat(8);
        public static readonly DocumentFormat Doc = new DocumentFormat(9);

        public DocumentFormat(int value)
            : this()
        {
            Value = value;
        }

        /// <summary>
        /// Read and written by the options files.
        /// </summary>
        public int Value { get; set; }

        public static bool operator ==(DocumentFormat a, DocumentFormat b)
        {
            return a.Value == b.Value;
        }

        public static bool operator !=(DocumentFormat a, DocumentFormat b)
        {
            return a.Value != b.Value;
        }

        public override bool Equals(object obj)
        {
            return obj is DocumentFormat && ((DocumentFormat)obj).Value == Value;
        }

        public override int GetHashCode()
        {
            return Value;
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }
}
