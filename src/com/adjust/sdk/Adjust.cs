/*
 * Adjust SDK setting enums: the target environment, the URL strategy by data residency region, and
 * the log level from Verbose at 1 up to Suppress at 7.
 */
using UnityEngine;

namespace com.adjust.sdk {
	[System.Serializable]
	public enum AdjustEnvironment
	{
		Sandbox,
		Production
	}

	[System.Serializable]
	public enum AdjustUrlStrategy {
		Default,
		DataResidencyEU,
		DataResidencyTK,
		DataResidencyUS,
		India,
		China
	}

	[System.Serializable]
	public enum AdjustLogLevel
	{
		Verbose = 1,
		Debug,
		Info,
		Warn,
		Error,
		Assert,
		Suppress
	}
}
