/*
 * Mail-merge settings: target file, its format, whether records go to separate files or to one
 * file, and whether each record starts a new page. They are stored as options.mailmerge.xml.
 */
using DevExpress.XtraRichEdit;
using Polenter.Serialization;

namespace Polenter.Cytenia.Options.MailMerge
{
    public class MailMergeOptions : GenericOptions
    {
        public string TargetFilename
        {
            get;
            set;
        }

        public DocumentFormat TargetDocumentFormat
        {
            get;
            set;
        }

        public MailMergeMode Mode
        {
            get;
            set;
        }

        public bool StartEachRecordOnNewPage
        {
            get;
            set;
        }


        protected override string GetShortFilename()
        {
            return "options.mailmerge.xml";
        }

        /// <summary>
        /// Copies all four settings but not Storage, so this object stays bound to its own storage;
        /// source must not be null.
        /// </summary>
        public void CopyFrom(MailMergeOptions source)
        {
            TargetFilename = source.TargetFilename;
            TargetDocumentFormat = source.TargetDocumentFormat;
            Mode = source.Mode;
            StartEachRecordOnNewPage = source.StartEachRecordOnNewPage;
        }
    }

    /// <summary>
    /// Chooses the output layout: one file per record, or every record in a single file.
    /// </summary>
    public enum MailMergeMode
    {
        EachRecordInNewFile,
        AllRecordsInSingleFile,
    }
}
