#region using

using System.Runtime.Serialization;
using System.ServiceModel;

#endregion

namespace Polenter.Cytenia.Transfer
{
	/// <summary>
	/// Represents a directory where templates are stored. Every directory contains
	/// of informations (like name) and the folders (subdirectories).
	/// </summary>
	[DataContract]
	public class TemplateDirectory
	{
	}
}
