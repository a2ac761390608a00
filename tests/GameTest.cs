using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the engine afresh and drives the example's own levels by touch; a script's exception fails it.
public abstract class GameTest : IDisposable
{
	protected readonly List<string> printed = new List<string>();

	/// <summary>
	/// Host keeps engine state between tests, so each test resets it first. That shared state is
	/// also why tests run one at a time.
	/// </summary>
	protected GameTest()
	{
		Host.Reset();
		Host.Print = printed.Add;
	}

	public void Dispose()
	{
		// Script errors logged during the test fail it here, at the end.
		Assert.Empty(Host.errors);
	}

	// Starts the game at level 0, then at the level given, and runs the first frame there.
	protected static void Begin(int level, bool swipe = false)
	{
		Game.Start(level, swipe);
		Host.Frame();
	}

	// Moves the mission's roller onto each mob, as the physics would.
	protected static void KillTheMobs()
	{
		foreach (string mob in new[] { "Mob1", "Mob2" })
		{
			Host.Move("Roller", GameObject.Find(mob).transform.position);
			Host.Frame();
		}
	}

	protected static GManager manager { get { return Find<GManager>("GameManager"); } }
	protected static GMenu menu { get { return Find<GMenu>("GMenu"); } }

	protected static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	// The page dots: only the dot of the given page shows its "on" texture.
	protected static void AssertPageLit(int lit, int count)
	{
		// Page dots are the untagged objects that carry myPageID.
		GameObject[] dots = System.Array.FindAll(GameObject.FindGameObjectsWithTag("Untagged"), go => go.GetComponent<myPageID>() != null);
		Assert.Equal(count, dots.Length);
		foreach (GameObject dot in dots)
			Assert.Equal(dot.GetComponent<myPageID>().pageID == lit ? "page on" : "page off", dot.renderer.material.mainTexture.name);
	}

	protected static Vector2 Centre(GUITexture gui)
	{
		Rect r = gui.screenRect;
		return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
	}

	protected static void Tap(GUITexture gui)
	{
		Vector2 p = Centre(gui);
		Host.Tap(p.x, p.y);
	}

	protected static void Press(GUITexture gui)
	{
		Vector2 p = Centre(gui);
		Host.Touch(TouchPhase.Began, p.x, p.y);
	}

	/// <summary>
	/// Takes a point rather than a texture, so a touch can end off the button it began on.
	/// </summary>
	protected static void Release(float x, float y)
	{
		Host.Touch(TouchPhase.Ended, x, y);
	}
}
