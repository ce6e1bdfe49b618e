namespace Polenter.Cytenia.Data
{
	/// <summary>
	/// Type of an CyteniaVariable
	/// </summary>
	public enum VariableType
	{
		/// <summary>A variable that holds text</summary>
		String,

		/// <summary>A variable that holds a date</summary>
		Date,

		/// <summary>A variable that holds a time</summary>
		Time,

		/// <summary>A variable that holds a number</summary>
		Number
	}
}
