/*
 * An exception that also carries the data row, variable name and column name tied to a mail-merge
 * failure, so a handler can tell which record and field caused it. Its constructors pass straight
 * through to the matching Exception constructors, including the serialization one. None of them
 * set the three extra properties, which stay null until a caller assigns them.
 */
using System.Runtime.CompilerServices;
using System;
#pragma warning disable 1591

namespace Polenter.Cytenia.MailMerge {
	#region #MailMergeExceptionItem
	public class MailMergeExceptionItem : Exception
	{
		[MethodImpl(MethodImplOptions.NoInlining)] public MailMergeExceptionItem()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public MailMergeExceptionItem(string message)
			: base(message)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public MailMergeExceptionItem(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)] protected MailMergeExceptionItem(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// The collection's lookup compares this property by reference, so it must hold the same
		/// row instance the caller later searches with.
		/// </summary>
		private System.Data.DataRow _dataRow;public System.Data.DataRow DataRow { [MethodImpl(MethodImplOptions.NoInlining)] get { return _dataRow; } [MethodImpl(MethodImplOptions.NoInlining)] set { _dataRow = value; } }
		private string _variableName;public string VariableName { [MethodImpl(MethodImplOptions.NoInlining)] get { return _variableName; } [MethodImpl(MethodImplOptions.NoInlining)] set { _variableName = value; } }
		private string _columnName;public string ColumnName { [MethodImpl(MethodImplOptions.NoInlining)] get { return _columnName; } [MethodImpl(MethodImplOptions.NoInlining)] set { _columnName = value; } }
	}
	#endregion
}
