// Shared by the ad SDK stand-ins (no network): which networks have an ad ready, and how a shown ad is reported.
using System;
using System.Linq;

internal static class AdSetting
{
	// ADS_READY lists the networks with an ad ready, e.g. "flurry,tapjoy"; read at each check.
	public static bool IsReady(string network)
	{
		string ready = Environment.GetEnvironmentVariable("ADS_READY") ?? "";
		return ready.Split(',').Any(name => string.Equals(name.Trim(), network, StringComparison.OrdinalIgnoreCase));
	}

	public static void Show(string what)
	{
		Console.WriteLine("(ad: " + what + ")");
	}
}
