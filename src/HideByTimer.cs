/*
 * Hides its object after timer seconds measured in unscaled time.
 */
using UnityEngine;

public class HideByTimer : MonoBehaviour {

	float t;
	public float timer = 1;

	void OnEnable() {
		t = timer;
	}

	void Update(){
		if (t >= 0) {
			// Unscaled time keeps the countdown running while the game is paused with timeScale at
			// 0.
			t -= Time.unscaledDeltaTime;
		} else {
			gameObject.SetActive (false);
		}
	}
}
