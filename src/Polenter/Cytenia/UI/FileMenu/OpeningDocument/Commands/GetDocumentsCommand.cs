/*
 * Fetches every document from the document database and exposes them as the command's result
 * collection.
 */
using DevExpress.Xpo;
using Polenter.CommandBus;
using Polenter.Cytenia.DB;
using Persistence;
using ServiceLocation;
namespace Polenter.Cytenia.UI.FileMenu.OpeningDocument.Commands
{
	/// <summary>
	/// Download all docs
	/// </summary>
	public class GetDocumentsCommand : Command<object, XPCollection<DocumentXPObject>>
	{
		protected override void ExecuteCore()
		{
			// The cast throws InvalidCastException if the registered database service is not a
			// DocumentDatabase.
			Result = ((DocumentDatabase)GlobalServices.GetDocumentDatabase()).GetAllDocuments();
		}
	}
}
