/*
 * Maps a document record, keyed by its file path, to the persistent "Document" class through XPO.
 * Setting Filename checks its length, stores it through SetPropertyValue and then recomputes the
 * directory, short name and extension fields that the read-only properties expose. The dictionary
 * list is kept as one pipe-separated string in Dictionaries, and GetDictionariesToArray and
 * SetDictionariesFromArray convert it to and from an array. CopyTo transfers the persisted values
 * to another instance, whose Filename setter then rebuilds its own derived fields.
 */
using System;
using DevExpress.Xpo;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Polenter.Cytenia.DB
{
	[DevExpress.Xpo.PersistentAttribute("Document")]
	public class DocumentXPObject : DevExpress.Xpo.XPCustomObject
	{
		/// <summary>
		/// The same separator joins and splits Dictionaries, so an id that itself contains '|'
		/// comes back as separate ids.
		/// </summary>
		private readonly char[] dictionarySeparator = new char[]{'|'};
		/// <summary>
		/// directory, shortFilename and documentType have no setters and change only through the
		/// Update methods that the Filename setter calls.
		/// </summary>
		private string directory;
		private string documentType;
		private string shortFilename;
		private string description;
		private string dictionaries;
		private string filename;
		private bool isTemplate;
		private DateTime lastAccessTime;
		private DateTime lastWriteTime;		
		
		public string Directory
		{
			get
			{
				return directory;
			}
		}		
		
		public string ShortFilename
		{
			get
			{
				return shortFilename;
			}
		}		
		
		public string DocumentType
		{
			get
			{
				return documentType;
			}
		}

		
		/// <summary>
		/// For "C:\docs\report.txt" this yields "report"; a null or empty Filename resets it to
		/// empty.
		/// </summary>
		private void UpdateShortFilename()
		{
			if(!string.IsNullOrEmpty(Filename))
			{
				shortFilename = Path.GetFileNameWithoutExtension(Filename);
			}
			else
			{
				shortFilename = string.Empty;
			}
		}
		
		private void UpdateDirectory()
		{
			// Reset first, so clearing Filename leaves no stale directory from the previous path.
			directory = string.Empty;
			if(!string.IsNullOrEmpty(Filename))
			{
				directory = Path.GetDirectoryName(Filename);
			}
		}
		
		private void UpdateDocumentType()
		{
			this.documentType = string.Empty;
			if(!string.IsNullOrEmpty(Filename))
			{
				// GetExtension keeps the leading dot, so "report.txt" gives ".txt"; a name without
				// an extension gives an empty string.
				documentType = Path.GetExtension(Filename);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string[] GetDictionariesToArray()
		{
			if(Dictionaries != null)
			{
				// RemoveEmptyEntries drops blanks, so "a||b|" becomes ["a", "b"].
				string[] parts = Dictionaries.Split(dictionarySeparator, StringSplitOptions.RemoveEmptyEntries);
				List<string> list = new List<string>();
				for(int i = 0; i < parts.Length; i++)
				{
					string part = parts[i];
					list.Add(part);
				}
				return list.ToArray();
			}
			// A null Dictionaries returns an empty array rather than null.
			return new string[0];
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetDictionariesFromArray(string[] dictionaryIds)
		{
			if(dictionaryIds != null)
			{
				StringBuilder builder = new StringBuilder();
				for(int i = 0; i < dictionaryIds.Length; i++)
				{
					string id = dictionaryIds[i];
					builder.Append(id);
					builder.Append(dictionarySeparator);
				}
				// Every id is followed by a separator and the trailing ones are trimmed: ["a",
				// "b"] builds "a|b|" and stores "a|b". An empty array stores "".
				Dictionaries = builder.ToString().TrimEnd(dictionarySeparator);
			}
			else
			{
				// Null is stored as null, unlike an empty array; both read back as an empty array.
				Dictionaries = null;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void CopyTo(DocumentXPObject target)
		{
			// The derived path fields are not copied; the target's Filename setter recomputes
			// them.
			target.Description =Description;
			target.Dictionaries = Dictionaries;
			target.Filename = Filename;
			target.LastAccessTime = LastAccessTime;
			target.LastWriteTime = LastWriteTime;
			target.IsTemplate = IsTemplate;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool IsNew()
		{
			return Session.IsNewObject(this);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DocumentXPObject()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DocumentXPObject(Session session)
			: base(session)
		{
		}
		
		/// <summary>
		/// Filename is the key, and its column size matches the 255-character check in the setter.
		/// </summary>
		[DevExpress.Xpo.SizeAttribute(255)]
		[DevExpress.Xpo.KeyAttribute]
		public string Filename
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return filename;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// Null and empty are accepted; 255 characters pass and 256 throw before anything
				// is stored.
				if(!string.IsNullOrEmpty(value) && value.Length > 255)
				{
					// The exception names the rejected value; the stored one stays as it was.
					FilenameTooLongException exception = new FilenameTooLongException(string.Format(App.Cryptography.ResourceDecryptor.hzf(6216), Captions.Filename, value));
					exception.Filename = value;
					throw exception;
				}
				// The derived fields are recomputed after every assignment, even when the value is
				// unchanged.
				SetPropertyValue(App.Cryptography.ResourceDecryptor.hzf(6220), ref filename, value);
				UpdateShortFilename();
				UpdateDirectory();
				UpdateDocumentType();
			}
		}
		
		[DevExpress.Xpo.SizeAttribute(255)]
		public string Description
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return description;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// Unlike Filename, this setter throws nothing itself; the value goes through
				// TextHelper.Trim with the same 255 limit as the column size.
				value = TextHelper.Trim(value, 255);
				SetPropertyValue(App.Cryptography.ResourceDecryptor.hzf(6224), ref description, value);
			}
		}
		
		public DateTime LastWriteTime
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return lastWriteTime;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				SetPropertyValue(App.Cryptography.ResourceDecryptor.hzf(6228), ref lastWriteTime, value);
			}
		}		
		
		public DateTime LastAccessTime
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return lastAccessTime;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				SetPropertyValue(App.Cryptography.ResourceDecryptor.hzf(6232), ref lastAccessTime, value);
			}
		}
		
		/// <summary>
		/// Size -1 gives an unlimited column, so the joined list has no length cap.
		/// </summary>
		[DevExpress.Xpo.SizeAttribute(-1)]
		public string Dictionaries
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return dictionaries;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				SetPropertyValue(App.Cryptography.ResourceDecryptor.hzf(6236), ref dictionaries, value);
			}
		}		
		
		public bool IsTemplate
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return isTemplate;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				SetPropertyValue(App.Cryptography.ResourceDecryptor.hzf(6240), ref isTemplate, value);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void AfterConstruction()
		{
			base.AfterConstruction();
		}
	}
}
