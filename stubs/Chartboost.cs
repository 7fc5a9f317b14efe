// Plain stand-in for the Chartboost ad SDK: no network; it prints what it would show. An interstitial
// is displayed on the next frame, as the SDK does once it has it, and stays open until the user
// closes it (the start program's close-ad).
using System;
using UnityEngine;

namespace ChartboostSDK {

	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class Chartboost {
		public static event Action<CBLocation> didDisplayInterstitial, didCloseInterstitial;
		private static CBLocation open;

		public static void showInterstitial(CBLocation location) {
			Console.WriteLine("Chartboost: interstitial shows");
			Engine.nextFrame.Add(() => {
				open = location;
				if (didDisplayInterstitial != null) didDisplayInterstitial(location);
			});
		}

		public static void showMoreApps(CBLocation location) { Console.WriteLine("Chartboost: more apps page shows"); }

		/// <summary>The user closes the open interstitial; false when none is open.</summary>
		public static bool closeInterstitial() {
			CBLocation location = open;
			open = null;
			if (location != null && didCloseInterstitial != null) didCloseInterstitial(location);
			return location != null;
		}
	}
}
