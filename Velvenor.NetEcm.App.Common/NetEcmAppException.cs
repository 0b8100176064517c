/*
 * Application exception carrying a NetEcmAppExceptionType. Only the three-argument constructor
 * sets a specific type; all the others start as Unknown. The serialization constructor does not
 * restore Type, and the public setter lets callers change Type after creation.
 */
using System;
using System.Runtime.Serialization;

namespace Velvenor.NetEcm.App.Common
{
	public class NetEcmAppException : Exception
	{
		public NetEcmAppException(NetEcmAppExceptionType type, string message, Exception innerException)
			: base(message, innerException)
		{
			Type = type;
		}

		public NetEcmAppException()
		{
			Type = NetEcmAppExceptionType.Unknown;
		}

		public NetEcmAppException(string message)
			: base(message)
		{
			Type = NetEcmAppExceptionType.Unknown;
		}

		public NetEcmAppException(string message, Exception innerException)
			: base(message, innerException)
		{
			Type = NetEcmAppExceptionType.Unknown;
		}

		protected NetEcmAppException(SerializationInfo serializationInfo, StreamingContext streamingContext)
			: base(serializationInfo, streamingContext)
		{
			Type = NetEcmAppExceptionType.Unknown;
		}

		public NetEcmAppExceptionType Type { get; set; }
	}
}
