#region using

using System;
using System.Linq;

#endregion

namespace Polenter.Cytenia.Data
{
	/// <summary>
	/// Identifies an CyteniaDocument.
	/// </summary>
	public class CyteniaDocumentHeader
	{
		private string _id;

		/// <summary>
		/// Creates a new instance
		/// </summary>
		public CyteniaDocumentHeader()
		{
		}


		/// <summary>
		/// Creats a new instance using the given source
		/// </summary>
		public CyteniaDocumentHeader(CyteniaDocumentHeader source)
		{
			// Copying the Id makes both headers share the same identity.
			CopyFrom(source, true);
		}

		/// <summary>
		/// Unique identifier of the document
		/// </summary>
		public string Id
		{
			get
			{
				// A new Guid is made on first read when none is set, so the Id is never null on
				// read. Setting it to null means the next read produces a fresh Guid.
				if (_id == null)
					_id = Guid.NewGuid().ToString();
				return _id;
			}
			set { _id = value; }
		}

		/// <summary>
		/// Description of the document
		/// </summary>
		public string Description { get; set; }

		/// <summary>
		/// When was the document was last modified
		/// </summary>
		public DateTime LastModifiedUtc { get; set; }

		/// <summary>
		/// Gets the author of the document
		/// </summary>
		public string Author { get; set; }


		/// <summary>
		/// Copies all values from the given CyteniaDocumentHeader
		/// </summary>
		public void CopyFrom(CyteniaDocumentHeader source, bool copyId)
		{
			// With copyId false this header keeps its own Id, so the copy becomes a separate
			// document with the same metadata.
			if (copyId)
			{
				Id = source.Id;
			}
			Description = source.Description;
			LastModifiedUtc = source.LastModifiedUtc;
			Author = source.Author;
		}

		/// <summary>
		/// Resets all values to default. This mean the document has no identity anymore
		/// </summary>
		public void Reset()
		{
			// The Id stays the same here; only Reset(true) clears it.
			Reset(false);
		}

		/// <summary>
		/// Resets all values to default. Attention this mean the document has no identity anymore
		/// </summary>
		public void Reset(bool resetId)
		{
			if (resetId)
				Id = null;
			Description = null;
			// MinValue marks the date as unset.
			LastModifiedUtc = DateTime.MinValue;
			Author = null;
		}

		/// <summary>
		/// determines the object is empty
		/// </summary>
		public bool IsEmpty()
		{
			// Only Description and Author are checked; the Id and LastModifiedUtc do not count
			// toward being empty.
			if (!String.IsNullOrEmpty(Description)) return false;
			if (!String.IsNullOrEmpty(Author)) return false;
			return true;
		}
	}
}
