/*
 * Groups the editor, data source and options that a mail merge works with into one object. Each
 * property only reads or writes its backing field, with no checks. Any of them may be null until
 * it is set. This holder neither creates nor disposes the objects it stores.
 */
namespace MailMerge
{
    using Polenter.Cytenia.Options.MailMerge;
    using Polenter.Cytenia.UI.Core;
    using System.Runtime.CompilerServices;

    internal class MailMergeState
    {
        private Polenter.Cytenia.UI.Core.CustomRichEditControl editor;
        /// <summary>
        /// The field is typed as the base OleDbSchemaSource, so a DelimitedFileLoader can be stored
        /// here.
        /// </summary>
        private Data.OleDbSchemaSource source;
        private Polenter.Cytenia.Options.MailMerge.MailMergeOptions options;

        public CustomRichEditControl Editor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return editor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                editor = value;
            }
        }

        public Data.OleDbSchemaSource Source
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return source;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                source = value;
            }
        }

        public MailMergeOptions Options
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return options;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                options = value;
            }
        }
    }
}
