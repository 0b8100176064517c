/*
 * Converts Architecture values to localized display text, and parses architecture names back into
 * the enum.
 */
using System;

namespace Velvenor.NetEcm.App.Common
{
	public static class ArchitectureFormatter
	{
		/// <summary>
		/// x99 maps to the all-architectures text; any value outside the three listed cases yields
		/// an empty string.
		/// </summary>
		public static string ToString(Architecture architecture)
		{
			string text = string.Empty;
			switch (architecture)
			{
				case Architecture.x99:
					text = LanguageManager.GetString(MLExpression.AllArchitectures);
					break;
				case Architecture.x86:
					text = LanguageManager.GetString(MLExpression.X86);
					break;
				case Architecture.x64:
					text = LanguageManager.GetString(MLExpression.X64);
					break;
				default:
					break;
			}

			return text;
		}

		/// <summary>
		/// Case-insensitive; Enum.Parse throws ArgumentException for an unknown name and also
		/// accepts numeric strings.
		/// </summary>
		public static Architecture Parse(string value)
		{
			return (Architecture) Enum.Parse(typeof(Architecture), value, true);
		}
	}
}
