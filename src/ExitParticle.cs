/*
 * A short-lived particle that takes the exit's current cycling colour when spawned. It then drifts
 * up 0.15 units a frame while losing 0.05 alpha, so it destroys itself after about 20 frames.
 */
using UnityEngine;

public class ExitParticle : MonoBehaviour {
	SpriteRenderer sprite;
	Vector3 move;
	// Use this for initialization
	void Start () {
		sprite = GetComponent<SpriteRenderer> ();
		sprite.color = new Color(0.7f + Mathf.Sin(2*Time.time)*0.3f, 0.7f + Mathf.Sin(2*Time.time+Mathf.PI/3)*0.3f, 0.7f + Mathf.Sin(2*Time.time+Mathf.PI*2/3)*0.3f);
		move = new Vector3 (0, 0.15f, 0);
	}

	// Update is called once per frame
	void Update () {
		Color col = sprite.color;
		col.a -= 0.05f;
		if (col.a <= 0) {
			Destroy(gameObject);
		}
		sprite.color = col;
		transform.Translate (move);
	}
}
