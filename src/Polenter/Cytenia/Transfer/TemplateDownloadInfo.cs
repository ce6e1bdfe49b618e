#region using

using System;
using System.Runtime.Serialization;

#endregion

namespace Polenter.Cytenia.Transfer
{
	/// <summary>
	/// Holds information of an downloaded template
	/// </summary>
	[DataContract]
	public class TemplateDownloadInfo : TemplateUploadInfo
	{
		/// <summary>
		/// Gets or sets the last modification date
		/// </summary>
		[DataMember]
		public DateTime LastModifiedUtc { get; set; }

		/// <summary>
		/// Gets or sets the preview image
		/// </summary>
		[DataMember]
		public byte[] PreviewImage { get; set; }
	}
}
