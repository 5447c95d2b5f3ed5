using UnityEngine;

public class Loading : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Debug.Log("Application.loadedLevelName "+Application.loadedLevelName);
		// The pending flag is cleared even in the "Loading" scene, so the ad is skipped there and
		// never shown later.
		if(tik.Instance.interstitialPending){
            if (Application.loadedLevelName != "Loading")
            {
                AdMediator.showInterstitial();
            }
			tik.Instance.interstitialPending=false;
		}


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
