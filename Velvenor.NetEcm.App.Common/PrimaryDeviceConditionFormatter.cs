/*
 * Turns a PrimaryDeviceCondition into localized display text from LanguageManager, covering three
 * conditions; any other value gives an empty string.
 */
namespace Velvenor.NetEcm.App.Common
{
	public static class PrimaryDeviceConditionFormatter
	{
		public static string ToString(PrimaryDeviceCondition primaryDeviceCondition)
		{
			string text = string.Empty;
			switch (primaryDeviceCondition)
			{
				case PrimaryDeviceCondition.IsPrimaryDevice:
					text = LanguageManager.GetString(MLExpression.IsPrimaryDevice);
					break;
				case PrimaryDeviceCondition.NotPrimaryDevice:
					text = LanguageManager.GetString(MLExpression.NotPrimaryDevice);
					break;
				case PrimaryDeviceCondition.AllDevices:
					text = LanguageManager.GetString(MLExpression.AllDevices);
					break;
				default:
					break;
			}

			return text;
		}
	}
}
