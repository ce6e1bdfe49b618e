/*
 * Lists the choices for deleting an opened document: cancel, remove the link, or delete it.
 */
namespace Polenter.Cytenia.UI.FileMenu.OpeningDocument
{
	#pragma warning disable

	public enum DeleteDocumentMode : int
	{
		Cancel = 0,

		DeleteLink = 1,

		DeleteDocument = 2
	}
}
