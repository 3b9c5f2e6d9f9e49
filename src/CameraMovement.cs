/*
 * Follows the target, clamped so the camera view stays inside the bound fields, and carries a fade
 * overlay with it; Awake also spawns 30 background objects. The alpha counter drives the overlay
 * over ten frames: from 10 it counts down to clear the overlay, and fadeOut's -10 counts up to
 * make it opaque.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour {
	public GameObject backPrefab;
	public GameObject fadePrefab;
	public GameObject target;
	public float leftBound,rightBound,upperBound,lowerBound;
	float left,right,up,down;
	int alpha;
	GameObject fadeBox;
	SpriteRenderer fadeSprite;
	// Use this for initialization
	void Awake () {
		fadeBox = Instantiate(fadePrefab);
		fadeSprite = fadeBox.GetComponent<SpriteRenderer>();
		alpha = 10;

		// Each bound is inset by the half-height, or by 4/3 of it sideways, so the clamped centre
		// keeps the whole view inside; size 5 with leftBound 0 gives left 6.67.
		left = leftBound + GetComponent<Camera> ().orthographicSize * 4.0f/3.0f;
		right = rightBound - GetComponent<Camera> ().orthographicSize * 4.0f/3.0f;
		up = upperBound - GetComponent<Camera> ().orthographicSize;
		down = lowerBound + GetComponent<Camera> ().orthographicSize;
		reposition ();
		for (int i = 0; i < 30; i++) {
			Instantiate (backPrefab);
		}
	}
	void reposition () {
		if (target != null) {
			Vector3 p = target.transform.position;
			p.z = transform.position.z;
			if (p.x < left) {
				p.x = left;
			} else if (p.x > right) {
				p.x = right;
			}
			if (p.y < down) {
				p.y = down;
			} else if (p.y > up) {
				p.y = up;
			}
			transform.position = p;
			fadeBox.transform.position = p;
		}
	}
	public void fadeOut() {
		alpha = -10;
	}
	// Update is called once per frame
	void Update () {
		reposition ();
		if (alpha > 0) {
			alpha--;
			Color fa = fadeSprite.color;
			fa.a = (float)alpha/10;
			fadeSprite.color = fa;
		} else if (alpha < 0) {
			alpha++;
			Color fa = fadeSprite.color;
			fa.a = (float)(10+alpha)/10;
			fadeSprite.color = fa;
		}
	}
}
