/*
 * Runs a rich-edit mail merge into a target and answers each document-variable request on both
 * sides with text looked up by variable name. That text comes from a cache filled once from the
 * document given to the constructor. Each public method sets a one-element data source, attaches
 * the handlers, merges, and then detaches them in a finally block, so a failed merge leaves no
 * handler behind.
 */
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DocumentValues;
using Polenter.Cytenia.Data;

namespace MailMerge
{
    internal class DocumentVariableMerger
    {
        /// <summary>
        /// Filled only in the constructor and only read afterwards, so merges reflect the document
        /// as it was when the merger was created.
        /// </summary>
        private readonly FormattedValueCache values;

        public DocumentVariableMerger(CyteniaDocument document)
        {
            values = new FormattedValueCache();
            values.Populate(document);
        }

        public void MailMergeFromControl(RichEditControl control, RichEditDocumentServer target)
        {
            // A single-record source makes the merge run once; the element itself is null and
            // nothing here reads it.
            control.Options.MailMerge.DataSource = new object[1];
            control.CalculateDocumentVariable += new CalculateDocumentVariableEventHandler(OnSourceCalculateDocumentVariable);
            // The target is hooked as well, so variables it evaluates during the merge get the
            // same cached values as the source.
            target.CalculateDocumentVariable += new CalculateDocumentVariableEventHandler(OnTargetCalculateDocumentVariable);
            try
            {
                control.MailMerge(target);
            }
            finally
            {
                // Removing a newly created delegate still detaches the one added above, because
                // delegate equality compares the target object and the method.
                control.CalculateDocumentVariable -= new CalculateDocumentVariableEventHandler(OnSourceCalculateDocumentVariable);
                target.CalculateDocumentVariable -= new CalculateDocumentVariableEventHandler(OnTargetCalculateDocumentVariable);
            }
        }

        public void MailMergeToDocument(RichEditDocumentServer server, Document target)
        {
            server.Options.MailMerge.DataSource = new object[1];
            server.CalculateDocumentVariable += new CalculateDocumentVariableEventHandler(OnSourceCalculateDocumentVariable);
            target.CalculateDocumentVariable += new CalculateDocumentVariableEventHandler(OnTargetCalculateDocumentVariable);
            try
            {
                server.MailMerge(target);
            }
            finally
            {
                server.CalculateDocumentVariable -= new CalculateDocumentVariableEventHandler(OnSourceCalculateDocumentVariable);
                target.CalculateDocumentVariable -= new CalculateDocumentVariableEventHandler(OnTargetCalculateDocumentVariable);
            }
        }

        public void MailMergeFromServer(RichEditDocumentServer server, RichEditDocumentServer target)
        {
            server.Options.MailMerge.DataSource = new object[1];
            server.CalculateDocumentVariable += new CalculateDocumentVariableEventHandler(OnSourceCalculateDocumentVariable);
            target.CalculateDocumentVariable += new CalculateDocumentVariableEventHandler(OnTargetCalculateDocumentVariable);
            try
            {
                server.MailMerge(target);
            }
            finally
            {
                server.CalculateDocumentVariable -= new CalculateDocumentVariableEventHandler(OnSourceCalculateDocumentVariable);
                target.CalculateDocumentVariable -= new CalculateDocumentVariableEventHandler(OnTargetCalculateDocumentVariable);
            }
        }

        public void MailMergeToFile(RichEditDocumentServer server, string fileName, DocumentFormat format)
        {
            server.Options.MailMerge.DataSource = new object[1];
            server.CalculateDocumentVariable += new CalculateDocumentVariableEventHandler(OnSourceCalculateDocumentVariable);
            try
            {
                // Only the source is hooked here, because the result is written to a file rather
                // than to a document object with its own event.
                server.MailMerge(fileName, format);
            }
            finally
            {
                server.CalculateDocumentVariable -= new CalculateDocumentVariableEventHandler(OnSourceCalculateDocumentVariable);
            }
        }

        private void OnTargetCalculateDocumentVariable(object sender, CalculateDocumentVariableEventArgs args)
        {
            // Handled must be set so the supplied value is used instead of the default
            // calculation.
            args.Value = values.GetFormattedValue(args.VariableName);
            args.Handled = true;
        }

        private void OnSourceCalculateDocumentVariable(object sender, CalculateDocumentVariableEventArgs args)
        {
            args.Value = values.GetFormattedValue(args.VariableName);
            args.Handled = true;
        }
    }
}
