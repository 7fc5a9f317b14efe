// Plain stand-in for the AdColony ad SDK: no network; it keeps the configured zones and prints the
// video it would show.
using System;

public static class AdColony {
	private static string[] zones = new string[0];

	public static void Configure(string version, string appId, string[] zoneIds) {
		zones = zoneIds;
		Console.WriteLine("AdColony: configured " + appId + " with zones " + string.Join(", ", zoneIds));
	}

	public static bool IsVideoAvailable(string zoneId) { return Array.IndexOf(zones, zoneId) >= 0; }

	public static void ShowVideoAd(string zoneId) { Console.WriteLine("AdColony: video ad shows in zone " + zoneId); }
}
