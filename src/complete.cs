/*
 * Sums points in a static score; each UpdateScore starts ScoreAction, which at 7 or more waits a
 * second, mutes pushk, plays audiose, logs victory, shows an interstitial, may raise the unlocked
 * level, spawns levelSuccess and freezes time.
 */
using UnityEngine;
using System.Collections;

public class complete : MonoBehaviour {
	public static int score=0;
	public AudioClip audiose;
	public Transform levelSuccess;
	public static complete Instance;
    void Awake(){
        Instance = this;
    }

    public void UpdateScore(int scorePts){
        score += scorePts;

        StartCoroutine(ScoreAction());
    }

	public IEnumerator ScoreAction(){
		if (score>=7) {
			// Reset before waiting so calls made during the delay start from 0 and don't repeat
			// the victory.
			score=0;
			yield return new WaitForSeconds (1f);
			GameObject pushk=GameObject.Find("pushk");
			if(pushk){
				pushk.GetComponent<AudioSource>().enabled=false;
			}
			audio.PlayOneShot (audiose);
			GoogleAnalytics.instance.LogScreen("Victory level "+tik.Instance.curLevel);
			AdMediator.showInterstitial();
			tik.Instance.interstitialPending=true;
			if(tik.Instance.getUnlockedLevel().ToString()==tik.Instance.curLevel)
			tik.Instance.incUnlockedLevel();
			Instantiate(levelSuccess);
			Time.timeScale=0;
			score=0;
		}
	}
}
