using UnityEngine;

public class tik : MonoBehaviour {
	public static tik Instance;
	// The level being played, as text, set by whatever loads a level.
	public string curLevel = "1";
	public bool interstitialPending;
	public bool iasReady;
	// An interstitial is shown on every failAdEvery-th lost level.
	public int failAdEvery = 3;
	// The cross-promotion (IAS) picture and link of each screen, by screen id.
	public Texture[] bannerTextures = new Texture[0];
	public string[] adURLs = new string[0];
	private int unlockedLevel = 1;
	private int totalFails;

	void Awake(){
		Instance = this;
	}

	void Start(){
		iasReady = true;
	}

	public int getUnlockedLevel(){
		return unlockedLevel;
	}

	public void incUnlockedLevel(){
		unlockedLevel++;
	}

	public void incTotalFails(){
		totalFails++;
	}

	public bool shouldDisplayFailAd(){
		return totalFails % failAdEvery == 0;
	}

	public Texture GetBannerTexture(int screenID){
		return screenID < bannerTextures.Length ? bannerTextures[screenID] : null;
	}

	public string GetAdURL(int screenID){
		return screenID < adURLs.Length && adURLs[screenID] != null ? adURLs[screenID] : string.Empty;
	}
}
