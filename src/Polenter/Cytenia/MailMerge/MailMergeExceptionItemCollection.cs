/*
 * Holds mail-merge exception items and finds the first one that concerns a given data row.
 */
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;
#pragma warning disable 1591

namespace Polenter.Cytenia.MailMerge {
	#region #MailMergeExceptionItemCollection
	public class MailMergeExceptionItemCollection : Collection<MailMergeExceptionItem>
	{
		[MethodImpl(MethodImplOptions.NoInlining)] public MailMergeExceptionItem FirstOrDefaultContainingDataRow(System.Data.DataRow row)
		{
			// Matches by reference and returns null when nothing matches; a null row matches the
			// first item whose row was never set.
			return Items.FirstOrDefault(it => it.DataRow == row);
		}
	}
	#endregion
}
