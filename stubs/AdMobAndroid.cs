// Stand-in for the AdMob ad service's Android plug-in. No ads are shown: the banner's state is kept
// for the host to read.
public enum AdMobAndroidAd {
	Banner,
	BANNER = Banner
}

public static class AdMobAndroid {
	/// <summary>The device's screen density; the host may set another.</summary>
	public static float screenDensity = 1;
	public static bool bannerCreated;
	public static bool bannerHidden;
	public static float bannerX, bannerY;
	public static int refreshCount;

	public static float getScreenDensity() { return screenDensity; }

	public static void createBanner(AdMobAndroidAd type, float x, float y) {
		bannerCreated = true;
		bannerHidden = false;
		bannerX = x;
		bannerY = y;
	}

	public static void hideBanner(bool hide) { bannerHidden = hide; }

	public static void destroyBanner() {
		bannerCreated = false;
		bannerHidden = false;
	}

	public static void refreshAd() { refreshCount++; }
}
