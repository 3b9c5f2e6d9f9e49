/*
 * Makes a grey background shape pulse inside the camera's world bounds. randomize picks its
 * placement, size, grey tone, peak opacity and fade speed, and Update raises the opacity to that
 * peak, lowers it to zero, then randomizes again.
 */
using UnityEngine;

public class BackgroundScript : MonoBehaviour {

	public Vector3 colorMin,colorMax;
	public GameObject img;
	SpriteRenderer sprite;
	float up,down,left,right, alpha, speed;
	int direction;
	void Start () {
		sprite = img.GetComponent<SpriteRenderer>();
		CameraMovement c = GameObject.Find ("Main Camera").GetComponent<CameraMovement> ();
		up = c.upperBound;
		down = c.lowerBound;
		left = c.leftBound;
		right = c.rightBound;
		// The bounds are read first because randomize places the object within them, and the
		// random starting opacity needs the peak that randomize sets.
		randomize ();
		Color col = sprite.color;
		col.a = Random.Range (0f, alpha);
		sprite.color = col;
	}
	void randomize() {
		img.transform.localScale = new Vector3 (Random.Range (0.5f, 1.0f), Random.Range (0.5f, 1.0f), 1);
		img.transform.Rotate (new Vector3 (0, 0, Random.Range (0.0f, 360f)));
		transform.position = new Vector3 (Random.Range (left, right), Random.Range (down, up), transform.position.z);
		transform.localScale = new Vector3 (Random.Range (2.0f, 8.0f), Random.Range (2.0f, 8.0f), 1);
		transform.Rotate (new Vector3 (0, 0, Random.Range (0.0f, 360f)));
		Color col = sprite.color;
		col.r = Random.Range (colorMin.x, colorMax.x);
		col.b = col.r;
		col.g = col.r;
		sprite.color = col;
		direction = 1;
		alpha = Random.Range (0.1f, 0.25f);
		// Speed scales with the peak opacity: a peak of 0.2 times 0.01 gives 0.002 per frame, so
		// one rise takes about 100 frames.
		speed = alpha * Random.Range (0.005f, 0.025f);
	}

	// Update is called once per frame
	void Update () {
		Color col = sprite.color;
		if (col.a + direction*speed < 0) { col.a = 0; sprite.color = col; randomize(); }
		else if (col.a + direction*speed > alpha) { col.a = alpha; sprite.color = col; direction = -1; }
		else { col.a += direction*speed; sprite.color = col; }

	}
}
