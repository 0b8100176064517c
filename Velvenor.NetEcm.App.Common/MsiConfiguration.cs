/*
 * Immutable holder of a return code list, stored as passed at construction.
 */
using System.Collections.Generic;

namespace Velvenor.NetEcm.App.Common
{
	public class MsiConfiguration
	{
		public MsiConfiguration(IEnumerable<ReturnCode> returnCodes)
		{
			ReturnCodes = returnCodes;
		}

		public IEnumerable<ReturnCode> ReturnCodes { get; private set; }
	}
}
