/*
 * Hides a phrase after a delay, restoring the original delay each time it is shown.
 */
using UnityEngine;

public class HistoryPhraseRemove : MonoBehaviour {

	float _time;

	public float time = 5;

	void OnEnable(){
		// _time keeps the first duration; later enables find time used up and reset it from _time.
		if (time > _time) {
			_time = time;
		} else {
			time = _time;
		}
	}

	void Update () {
		time -= Time.deltaTime;
		if (time <= 0) {
			Hide ();
		}
	}

	public void Hide(){
		gameObject.SetActive (false);
	}
}
