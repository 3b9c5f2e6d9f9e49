// Does the engine's part: loads one level into the scene and plays it.
using System;
using System.Linq;
using UnityEngine;

Level.Load ();
Transform player = GameObject.Find ("Player").transform, cam = GameObject.Find ("Main Camera").transform;
GUILevelScript level = GameObject.Find ("Level 1").GetComponent<GUILevelScript> ();
// The player starts at the origin and moves (0.5, 0.25) before each frame: (5, 2.50) at frame 10,
// (30, 15) after frame 60, past the right bound of 20.
for (int frame = 1; frame <= 60; frame++) {
	player.position = player.position + new Vector3 (0.5f, 0.25f, 0);
	Scene.Frame ();
	// Count sees only objects in the scene, so prefabs are not counted, only their copies.
	if (frame % 10 == 0)
		Console.WriteLine ($"frame {frame}: player {player.position} camera {cam.position} fade {Sprite ("Fade").color.a} shapes {Level.Count<BackgroundScript> ()} particles {Level.Count<ExitParticle> ()} exit {Sprite ("Exit").color.r:F2} {Sprite ("Exit").color.g:F2} {Sprite ("Exit").color.b:F2}");
}
Button ();
level.Unlock ();
level.setScore (2);
Button ();
// fadeOut only starts the fade; the ten frames let it run.
cam.GetComponent<CameraMovement> ().fadeOut ();
for (int frame = 1; frame <= 10; frame++)
	Scene.Frame ();
Console.WriteLine ($"after fadeOut: fade {Sprite ("Fade").color.a}");

SpriteRenderer Sprite (string name) { return GameObject.Find (name).GetComponent<SpriteRenderer> (); }
void Button () { Console.WriteLine ($"{level.title.text}: locked {level.IsLocked ()}, stars {string.Join (" ", level.score.Select (s => s.color.r))}"); }

public static class Level {
	// Builds the level into an empty scene; the first Scene.Frame () starts it.
	public static void Load () {
		// Clearing lets Load run again, as the tests do; Time.time is not reset.
		Scene.objects.Clear ();
		GameObject player = new GameObject ("Player"), cam = new GameObject ("Main Camera");
		cam.AddComponent<Camera> ().orthographicSize = 5;
		CameraMovement move = cam.AddComponent<CameraMovement> ();
		move.leftBound = -20;
		move.rightBound = 20;
		move.lowerBound = -10;
		move.upperBound = 10;
		move.target = player;
		// backPrefab, fadePrefab and particle never reach Scene.Add, so their scripts never run;
		// only copies made by Instantiate join the scene.
		move.backPrefab = new GameObject ("Shape");
		BackgroundScript back = move.backPrefab.AddComponent<BackgroundScript> ();
		back.colorMin = new Vector3 (0.3f, 0.3f, 0.3f);
		back.colorMax = new Vector3 (0.6f, 0.6f, 0.6f);
		// Instantiate repoints img at the copy's own child, so each shape gets its own image.
		back.img = Part ("Image", move.backPrefab);
		back.img.AddComponent<SpriteRenderer> ();
		move.fadePrefab = new GameObject ("Fade");
		move.fadePrefab.AddComponent<SpriteRenderer> ().color = new Color (0, 0, 0);
		GameObject exit = new GameObject ("Exit"), particle = new GameObject ("Particle");
		exit.transform.position = new Vector3 (5, 2, 0);
		exit.AddComponent<SpriteRenderer> ();
		exit.AddComponent<ExitScript> ().particlePrefab = particle;
		particle.AddComponent<SpriteRenderer> ();
		particle.AddComponent<ExitParticle> ();
		GameObject button = new GameObject ("Level 1");
		GUILevelScript level = button.AddComponent<GUILevelScript> ();
		level.button = button.AddComponent<UIButton> ();
		level.title = button.AddComponent<UILabel> ();
		level.levelLock = Part ("Lock", button);
		level.score = new UISprite[3];
		for (int i = 0; i < 3; i++)
			level.score [i] = Part ("Star", button).AddComponent<UISprite> ();
		// Scene.Add also adds children, so Lock and the three Star objects can be found by name.
		new[] { player, cam, exit, button }.ToList ().ForEach (Scene.Add);
	}
	static GameObject Part (string name, GameObject parent) {
		GameObject part = new GameObject (name);
		part.transform.SetParent (parent.transform);
		return part;
	}
	public static int Count<T> () {
		// Reads Scene.objects directly, so inactive objects count too.
		return Scene.objects.Count (o => o.GetComponent<T> () != null);
	}
}
