using UnityEngine;
using System.Collections;

/// <summary>
/// The level timer: counts whole seconds from the level's start while isTimerON; a crash turns it
/// off. mMaxTimer is the level's time budget that the skull thresholds are cut from.
/// </summary>
public class GameProgress : MonoBehaviour {

	public static GameProgress Agent;
	public bool isTimerON;
	public int mCurrentTimer;
	public int mMaxTimer;

	void Awake () {
		Agent = this;
	}

	void Start () {
		isTimerON = true;
		StartCoroutine(CountSeconds());
	}

	IEnumerator CountSeconds(){
		while(true){
			yield return new WaitForSeconds(1f);
			if(isTimerON){
				mCurrentTimer++;
			}
		}
	}
}
