namespace Velvenor.NetEcm.App.Sccm
{
	/// <summary>
	/// Detection method.
	/// </summary>
	public abstract class AbstractDetectionMethod
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="type">Detection method type.</param>
		protected AbstractDetectionMethod(DetectionMethodType type)
		{
			// Type is set only here, so it stays as the subclass passed it.
			this.Type = type;
		}

		/// <summary>
		/// Type.
		/// </summary>
		public DetectionMethodType Type { get; private set; }
	}
}
