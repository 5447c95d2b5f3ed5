/*
 * Each UpdateScore adds to a static score and runs ScoreAction, which reveals learne and posle a
 * second after score hits exactly 2, then runs the victory sequence at 6 or more.
 */
using UnityEngine;
using System.Collections;

public class complete1 : MonoBehaviour {
	public static int score=0;
	public AudioClip audiose;
	public GameObject learne;
	public GameObject posle;
	public Transform levelSuccess;
	public static complete1 Instance;
	void Awake(){
		Instance = this;
	}
	public void UpdateScore(int scorePts){
		score += scorePts;
		StartCoroutine(ScoreAction());
	}
	
	public IEnumerator ScoreAction(){
			// Exact match: a call that jumps past 2, say from 1 by 2 points, never reveals learne
			// and posle.
			if (score==2) {
				yield return new WaitForSeconds (1f);
				learne.active=true;
				posle.active=true;
			}
		if (score>=6) {
			score=0;
			yield return new WaitForSeconds (1f);
			GameObject.Find("pushk").GetComponent<AudioSource>().enabled=false;
			audio.PlayOneShot (audiose);
			GoogleAnalytics.instance.LogScreen("Victory level "+tik.Instance.curLevel);
			AdMediator.showInterstitial();
			tik.Instance.interstitialPending=true;
			// Compares the unlocked level as text, e.g. 3 becomes "3", so incUnlockedLevel runs
			// only when curLevel matches it.
			if(tik.Instance.getUnlockedLevel().ToString()==tik.Instance.curLevel)
				tik.Instance.incUnlockedLevel();
			Instantiate(levelSuccess);
			Time.timeScale=0;
			score=0;
		}
	}
}
