/*
 * Keeps state shared by all forms. The language is fixed at start, zh-CHS for a Chinese UI culture
 * and en otherwise, and Msg shows whichever text matches.
 */
using System.Globalization;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace SMP328U04
{
	static class publicva
	{
		public static string Language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? "zh-CHS" : "en";
		public static string Type = "SMP328U04";
		public static bool F_KeyPress, F_Debugging_Type, F_Debugging, F_WriteParrword, F_ReadParrword;
		public static ComboBox EditCellComboBox;
		public static uint COM_SelectIndex;

		public static void Msg(string en, string zh)
		{
			Interaction.MsgBox(Language == "en" ? en : zh, MsgBoxStyle.Information, Type);
		}
	}
}
