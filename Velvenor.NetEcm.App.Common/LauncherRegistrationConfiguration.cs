/*
 * Mutable bag of settings for registering the launcher, filled through property setters after the
 * parameterless constructor. Every property starts null, and nothing is validated here.
 */
using System;
using System.Collections.Generic;

namespace Velvenor.NetEcm.App.Common
{
	public class LauncherRegistrationConfiguration
	{
		public LauncherRegistrationConfiguration() {}

		public string LauncherManufacturer { get; set; }
		public string LauncherProductName { get; set; }
		public Uri ProductVersionDownloadPath { get; set; }
		public string WorkDirectory { get; set; }
		public string LicenseKey { get; set; }
		public string LogDirectory { get; set; }
		public IEnumerable<string> CustomParams { get; set; }
		public string PathRegistry { get; set; }
		public string CollectionCode { get; set; }
	}
}
