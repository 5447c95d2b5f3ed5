/*
 * Counts a fail, may show a flagged interstitial, then reveals allobj, freezes time with timeScale
 * 0 and plays sodn.
 */
using UnityEngine;

public class GameEnd : MonoBehaviour {
	
	public AudioClip sodn;

	public GUISkin stal;
	public GameObject allobj;
	private void Start(){

		tik.Instance.incTotalFails();

		if(tik.Instance.shouldDisplayFailAd()){
			AdMediator.showInterstitial();
			tik.Instance.interstitialPending=true;
		}

		allobj.active=true;
		Time.timeScale=0;
		audio.PlayOneShot(sodn);
	}
}
