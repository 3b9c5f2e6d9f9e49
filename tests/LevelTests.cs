/*
 * Xunit tests that rebuild the shared static scene with Level.Load, drive it with Scene.Frame
 * through Play, and check positions, colours and counts of objects found by name. The helpers look
 * objects up anew on each call, so they reach the copies that Instantiate made.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests {
	static void Play (int frames) {
		for (int i = 0; i < frames; i++)
			Scene.Frame ();
	}
	static Vector3 Position (string name) {
		return GameObject.Find (name).transform.position;
	}
	static GUILevelScript Button () {
		return GameObject.Find ("Level 1").GetComponent<GUILevelScript> ();
	}

	[Fact]
	public void CameraFollowsPlayerInsideTheBounds () {
		Level.Load ();
		Transform player = GameObject.Find ("Player").transform;
		player.position = new Vector3 (3, -2, 0);
		Play (1);
		Assert.Equal (new Vector3 (3, -2, 0), Position ("Main Camera"));
		player.position = new Vector3 (100, 100, 0);
		Play (1);
		// Far past the bounds the camera is expected to stop short, with y at 5 (10 − 5) and x at
		// 20 − 20/3 ≈ 13.33.
		Assert.Equal (new Vector3 (20 - 20 / 3f, 5, 0), Position ("Main Camera"));
		Assert.Equal (Position ("Main Camera"), Position ("Fade"));
	}

	[Fact]
	public void ScreenFadesInThenOut () {
		Level.Load ();
		Play (1);
		SpriteRenderer fade = GameObject.Find ("Fade").GetComponent<SpriteRenderer> ();
		// Expected to fall 0.1 per frame to 0, then, after fadeOut, rise 0.1 per frame to 1.
		Assert.Equal (0.9f, fade.color.a);
		Play (9);
		Assert.Equal (0f, fade.color.a);
		GameObject.Find ("Main Camera").GetComponent<CameraMovement> ().fadeOut ();
		Play (1);
		Assert.Equal (0.1f, fade.color.a);
		Play (9);
		Assert.Equal (1f, fade.color.a);
	}

	[Fact]
	public void ThirtyGreyShapesFadeWithinTheLevel () {
		Level.Load ();
		Play (1);
		BackgroundScript[] shapes = Scene.objects.Select (o => o.GetComponent<BackgroundScript> ()).Where (b => b != null).ToArray ();
		// Thirty distinct images show that each copy's img was repointed to its own child.
		Assert.Equal (30, shapes.Select (b => b.img).Distinct ().Count ());
		// frame++ and Play (1) both run after each pass, so the shapes are checked on 300
		// successive frames.
		for (int frame = 0; frame < 300; frame++, Play (1))
			foreach (BackgroundScript b in shapes) {
				Color c = b.img.GetComponent<SpriteRenderer> ().color;
				Vector3 p = b.transform.position;
				Assert.True (c.r == c.g && c.g == c.b && c.r >= 0.3f && c.r <= 0.6f && c.a >= 0 && c.a <= 0.25f
					&& p.x >= -20 && p.x <= 20 && p.y >= -10 && p.y <= 10);
			}
	}

	[Fact]
	public void ExitGlowsAndShedsRisingParticles () {
		Level.Load ();
		Play (1);
		Transform first = GameObject.Find ("Particle").transform;
		Vector3 start = first.position;
		Assert.InRange (start.x, 4.55f, 5.45f);
		Assert.InRange (start.y, 1.55f, 2.45f);
		for (int frame = 2; frame <= 40; frame++) {
			Play (1);
			Color c = GameObject.Find ("Exit").GetComponent<SpriteRenderer> ().color;
			Assert.All (new[] { c.r, c.g, c.b }, v => Assert.InRange (v, 0.4f, 1f));
			// One particle per frame up to 20, so frame 25 expects 20.
			Assert.Equal (System.Math.Min (frame, 20), Level.Count<ExitParticle> ());
		}
		// After 40 frames the first particle is expected 3 (0.15 × 20) above its start, to 4
		// decimal places.
		Assert.Equal (start.y + 0.15f * 20, first.position.y, 4);
	}

	[Fact]
	public void LevelButtonIsLockedUntilUnlocked () {
		Level.Load ();
		Play (1);
		Assert.Equal ("Level 1", Button ().title.text);
		Assert.True (Button ().IsLocked () && !Button ().button.isEnabled && GameObject.Find ("Lock") != null);
		Button ().Unlock ();
		Assert.True (!Button ().IsLocked () && Button ().button.isEnabled && GameObject.Find ("Lock") == null);
		Level.Load ();
		// Set before the first frame so it is in place when the scripts' Awake and Start run.
		Button ().AvailAtStart = true;
		Play (1);
		Assert.True (!Button ().IsLocked () && GameObject.Find ("Lock") == null);
	}

	[Fact]
	public void ScoreWhitensThatManyStars () {
		Level.Load ();
		Play (1);
		Assert.Equal (new[] { 0f, 0f, 0f }, Button ().score.Select (s => s.color.r));
		Button ().setScore (2);
		Assert.Equal (new[] { 1f, 1f, 0f }, Button ().score.Select (s => s.color.r));
		Button ().setScore (5);
		Assert.Equal (new[] { 1f, 1f, 1f }, Button ().score.Select (s => s.color.r));
	}
}
