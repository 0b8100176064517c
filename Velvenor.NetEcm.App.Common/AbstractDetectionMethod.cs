/*
 * Base for detection methods; each subclass fixes its detection kind once through this
 * constructor.
 */
namespace Velvenor.NetEcm.App.Common
{
	public abstract class AbstractDetectionMethod
	{
		protected AbstractDetectionMethod(DetectionMethodType type)
		{
			Type = type;
		}

		public DetectionMethodType Type { get; private set; }
	}
}
