/*
 * Eases local x scale toward X at 31.6 units per second, snaps to it once within 0.45 or one
 * frame's step, then resets X to the idle value -1.
 */
using UnityEngine;

public class brScale : MonoBehaviour {
	public float X = -1f;
	void Update () {
				if (X != -1f) {
						if (X != transform.localScale.x) {
								ScaleX (X);
						}
				}
		}
	void ScaleX(float x){ 
		if (Mathf.Abs (x - transform.localScale.x) > Mathf.Max (0.45f, Time.smoothDeltaTime * 31.6f)) {
			if (transform.localScale.x > x) {
				transform.localScale -= new Vector3 (Time.smoothDeltaTime * 31.6f, 0, 0);
			} else if (transform.localScale.x < x) {
				transform.localScale += new Vector3 (Time.smoothDeltaTime * 31.6f, 0, 0);
			}
		} else {
			transform.localScale = new Vector3 (x,transform.localScale.y, transform.localScale.z);
			X = -1f;
		}
	}
}
