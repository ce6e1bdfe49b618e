#region using

using System.IO;
using System.ServiceModel;

#endregion

namespace Polenter.Cytenia.Transfer
{
	/// <summary>
	/// Extends the <see cref="ITemplateProvider"/> interface with operation that are able to modify 
	/// a template storage.
	/// </summary>
	[ServiceContract]
	public interface ITemplateStorage : ITemplateProvider
	{
		/// <summary>
		/// Determines if we are allowed to write the template storage at the given path
		/// </summary>
		[OperationContract]
		bool CanWrite(string path);

		/// <summary>
		/// Puts a new template into the storage
		/// </summary>
		[OperationContract]
		void UploadTemplate(Stream template);

		/// <summary>
		/// Sets the template information for the given template
		/// </summary>
		[OperationContract]
		void SetTemplate(TemplateUploadInfo template);

		/// <summary>
		/// Deletes the template at the given path
		/// </summary>
		[OperationContract]
		bool DeleteTemplate(string path);

		/// <summary>
		/// Moves a template to another location
		/// </summary>
		[OperationContract]
		bool MoveTemplate(string sourcePath, string targetPath);


		/// <summary>
		/// Creates a new directory at the given path.
		/// </summary>
		[OperationContract]
		void CreateDirectory(string path);

		/// <summary>
		/// Deletes the directory at the given path and all ist content
		/// </summary>
		[OperationContract]
		bool DeleteDirectory(string path);

		/// <summary>
		/// Deletes the content of the directory
		/// </summary>
		[OperationContract]
		bool PurgeDirectory(string path);
		
		/// <summary>
		/// Moves a directory to another location
		/// </summary>
		[OperationContract]
		bool MoveDirectory(string sourcePath, string targetPath);
	}
}
