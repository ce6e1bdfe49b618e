using System.Windows.Forms;
using DevExpress.XtraEditors;
using Polenter.Cytenia.Data;
namespace EditorFactories
{
	/// <summary>
	/// Factory to create edit controls for different variable types.
	/// </summary>
	internal static class EditorFactory
	{
		/// <summary>
		/// Creates edit control for the specified variable type.
		/// </summary>
		/// <param name="variableType">Variable type for that the edit control should be created.</param>
		/// <returns>Edit control for the specified variable type.</returns>
		public static Control CreateEditor(VariableType variableType)
		{
			switch (variableType)
			{
				case VariableType.Date:
					return new DateEdit();
				case VariableType.Time:
					return new TimeEdit();
				case VariableType.Number:
					return new CalcEdit();
				// Every type not listed, including text, gets a multi-line popup memo editor.
				default:
					var memoEdit = new MemoExEdit();
					// Only the memo editor has its icon hidden; the other editors keep their
					// defaults.
					memoEdit.Properties.ShowIcon = false;
					return memoEdit;
			}
		}
	}
}
