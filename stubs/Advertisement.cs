// Plain stand-in for Unity Ads: no network; ready once initialised with a game id, and it prints the
// ad it would show.
using System;

namespace UnityEngine.Advertisements {

	public static class Advertisement {
		private static bool ready;

		public static void Initialize(string gameId, bool testMode) {
			ready = !string.IsNullOrEmpty(gameId);
			Console.WriteLine("Unity Ads: initialised with game id '" + gameId + "'");
		}

		public static bool isReady() { return ready; }

		public static void Show() { Console.WriteLine("Unity Ads: ad shows"); }
	}
}
