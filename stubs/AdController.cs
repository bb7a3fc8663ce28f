// Stand-in for the ad SDK's AdController, not the SDK: no ad is shown; each request is printed.
using System;

public static class AdController {
	public const int TYPE_DISPLAY = 1;
	private static string sectionId;
	private static int adType;

	public static void initAdWithSectionId(string id, int type) {
		sectionId = id;
		adType = type;
	}

	public static void loadAd() {
		Console.WriteLine("ad requested: section " + sectionId + ", type " + (adType == TYPE_DISPLAY ? "display" : adType.ToString()));
	}
}
