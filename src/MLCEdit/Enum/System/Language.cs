using System;
 
namespace MLCEdit.Enum.System
{
	/// <summary>
	/// Define as Integer, because the MLG source code will using the language value from
	/// the function OCKO_OCInterface_GetLanguage.
	/// </summary>
	public enum Language
	{
		/// <summary>
		/// English
		/// </summary>
		EN = 0,

		/// <summary>
		/// Traditional Chinese character
		/// </summary>
		CHT = 1,

		/// <summary>
		/// Simplified Chinese character
		/// </summary>
		CHS = 2,
	}
}
