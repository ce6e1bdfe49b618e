namespace Polenter.Cytenia.UI.FileMenu.OpeningDocument.Commands
{
    #region Using Directives

    using Polenter.CommandBus;
    using Polenter.Cytenia.DB;
    using DevExpress.Xpo;
    using Persistence;
    using ServiceLocation;

    #endregion

    /// <summary>
    /// Command that retrieves from the database the CyteniaDocuments marked as templates
    /// </summary>
    public class GetTemplatesCommand : Command<object, XPCollection<DocumentXPObject>>
    {
        #region Methods (1) 

        // Protected Methods (1) 

        /// <summary>
        /// Executes the command.
        /// </summary>
        protected override void ExecuteCore()
        {
            // The command hub must be a DocumentDatabase, or the cast throws InvalidCastException;
            // the XPO collection it returns becomes the command result.
            this.Result = ((DocumentDatabase)GlobalServices.GetDocumentDatabase()).GetActiveDocuments();
        }

        #endregion Methods 
    }
}
