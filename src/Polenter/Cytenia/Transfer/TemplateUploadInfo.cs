#region using

using System.Runtime.Serialization;

#endregion

namespace Polenter.Cytenia.Transfer
{
	/// <summary>
	/// Holds information of an uploaded template
	/// </summary>
	[DataContract]
	public class TemplateUploadInfo
	{
		/// <summary>
		/// Gets or sets the unique identifier of the template
		/// </summary>
		[DataMember]
		public string Id { get; set; }

		/// <summary>
		/// Gets or sets the user who created the template
		/// </summary>
		[DataMember]
		public string Author { get; set; }

		/// <summary>
		/// Gets or sets the name of the template
		/// </summary>
		[DataMember]
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets the description of the template
		/// </summary>
		[DataMember]
		public string Description { get; set; }

		/// <summary>
		/// Gets or sets the culture with which the template was designed
		/// </summary>
		[DataMember]
		public string Culture { get; set; }
	}
}
