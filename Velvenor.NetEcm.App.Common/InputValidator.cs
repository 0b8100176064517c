/*
 * Checks that user input consists only of the characters allowed by one regular expression.
 */
using System.Text.RegularExpressions;

namespace Velvenor.NetEcm.App.Common
{
	public static class InputValidator
	{
		/// <summary>
		/// The string must be non-empty and made wholly of characters from the class; null makes
		/// IsMatch throw ArgumentNullException.
		/// </summary>
		public static bool IsValidString(string inputString)
		{
			Regex regex = new Regex("^[a-zA-Z0-9-.]+$");
			return regex.IsMatch(inputString);
		}

		public static bool IsValidChar(char inputChar)
		{
			// Characters with codes 0 to 31 pass unchecked.
			if (inputChar <= 31)
				return true;

			return IsValidString(inputChar.ToString());
		}
	}
}
