#region using

using System.Runtime.Serialization;

#endregion

namespace Polenter.Cytenia.Transfer
{
	/// <summary>
	/// Describes a request for templates
	/// </summary>
	[DataContract]
	public class TemplateRequest
	{
	}
}
