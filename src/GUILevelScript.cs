/*
 * Shows one level entry: Start sets its lock state from AvailAtStart, titles it with the object's
 * name and blacks out its score stars. Unlock enables it later, and setScore lights up to three
 * stars.
 */
using UnityEngine;

public class GUILevelScript : MonoBehaviour {
	public UISprite[] score;
	public UIButton button;
	public UILabel title;
	public bool AvailAtStart;
	public GameObject levelLock;
	bool unlocked;
	// Use this for initialization
	void Start () {
		if (AvailAtStart) {
			button.isEnabled = true;
			levelLock.SetActive(false);
			unlocked = true;
		} else {
			button.isEnabled = false;
			levelLock.SetActive(true);
			unlocked = false;
		}
		title.text = gameObject.name;
		setScore (0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void setScore(int s) {
		if (s > 3) {s = 3;}
		// A positive score only lights stars and never darkens any, so showing a lower score needs
		// setScore(0) first.
		if (s > 0) {
			for (int i = 0; i < s; i++) {
				score [i].color = new Color32 (255, 255, 255, 255);
			}
		} else {
			foreach (UISprite o in score) {
				o.color = new Color32 (0, 0, 0, 255);
			}
		}
	}
	public void Unlock() {
		levelLock.SetActive (false);
		button.isEnabled = true;
		unlocked = true;
	}
	public bool IsLocked() {
		return !unlocked;
	}
		
}
