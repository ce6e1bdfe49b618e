#region using

using System.IO;
using System.ServiceModel;
using Polenter.Cytenia.Transfer;

#endregion

namespace Polenter.Cytenia.Transfer
{
	/// <summary>
	/// This interface provides access to the templates that reside on the server.
	/// </summary>
	[ServiceContract]
	public interface ITemplateProvider
	{
		/// <summary>
		/// Lists the directories under a given directory
		/// </summary>
		[OperationContract]
		TemplateDirectory[] GetDirectories(string path);

		/// <summary>
		/// Gets the available templates that matches the given requirement.
		/// </summary>
		[OperationContract]
		TemplateResponse GetTemplates(TemplateRequest request);

		/// <summary>
		/// Gets the template body as a stream
		/// </summary>
		[OperationContract]
		Stream DownloadTemplate(string path);

		/// <summary>
		/// Determines if we are allowed to read the template storage at the given path
		/// </summary>
		[OperationContract]
		bool CanRead(string path);

		/// <summary>
		/// Determines if the template at the given path exists
		/// </summary>
		[OperationContract]
		bool TemplateExists(string path);

		/// <summary>
		/// Determines if the directory at the given path exists
		/// </summary>
		[OperationContract]
		bool DirectoryExists(string path);

	}
}
