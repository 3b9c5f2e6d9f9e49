/*
 * Cycles the exit's colour through three sine waves a third of a period apart, each channel
 * ranging from 0.4 to 1.0. It also spawns one particle per frame within 0.45 units of its centre.
 */
using UnityEngine;

public class ExitScript : MonoBehaviour {

	public GameObject particlePrefab;
	SpriteRenderer sprite;
	// Use this for initialization
	void Start () {
		sprite = GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
		sprite.color = new Color(0.7f + Mathf.Sin(2*Time.time)*0.3f, 0.7f + Mathf.Sin(2*Time.time+Mathf.PI/3)*0.3f, 0.7f + Mathf.Sin(2*Time.time+Mathf.PI*2/3)*0.3f);
		GameObject particle = Instantiate (particlePrefab);
		particle.transform.position = transform.position + new Vector3 (Random.Range (-0.45f, 0.45f), Random.Range (-0.45f, 0.45f), 0);
	}
}
