#region using

using System.Runtime.Serialization;

#endregion

namespace Polenter.Cytenia.Transfer
{
	/// <summary>
	/// Response to a <see cref="TemplateRequest"/>
	/// </summary>
	[DataContract]
	public class TemplateResponse
	{
		/// <summary>
		/// Represents the templates that matched with the request
		/// </summary>
		[DataMember]
		public TemplateDownloadInfo[] Templates { get; set; }
	}
}
