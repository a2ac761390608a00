/*
 * Turns this object's yaw and zooms the main camera's field of view from one-finger drags, but
 * only while the shared GManager's gameStop flag is false. Awake finds the GameManager object, and
 * each Update measures the drag since the last recorded touch.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraSwipe : MonoBehaviour
{
	private GameObject gameManager;
	private GManager gManager;
	public int minFov;
	public int maxFov;
	public float sensitive;
	/// <summary>
	/// Finger position at the last began or moved event; each move is measured from it.
	/// </summary>
	private Vector2 preTouch;

	public CameraSwipe()
	{
		minFov = 65;
		maxFov = 100;
		sensitive = 0.1f;
	}

	public new virtual void Awake()
	{
		gameManager = GameObject.Find("GameManager");
		gManager = (GManager)gameManager.GetComponent("GManager");
	}

	public new virtual void Update()
	{
		if (!gManager.gameStop && Input.touchCount == 1)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				preTouch = Input.GetTouch(0).position;
			}
		}
		if (!gManager.gameStop && Input.touchCount == 1)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				Vector2 vector = Input.GetTouch(0).position - preTouch;
				Vector3 localEulerAngles = transform.localEulerAngles;
				// Horizontal drag turns yaw by 0.3 degrees per pixel, so a 100-pixel swipe right
				// adds 30 degrees.
				localEulerAngles.y = transform.localEulerAngles.y + vector.x * 0.3f;
				transform.localEulerAngles = localEulerAngles;
				// An upward drag narrows the view: with sensitive at 0.1, 50 pixels removes 5
				// degrees, then the result is clamped to minFov..maxFov.
				float fov = Camera.main.fov - vector.y * sensitive;
				if (!(fov <= maxFov))
				{
					fov = maxFov;
				}

				if (!(fov >= minFov))
				{
					fov = minFov;
				}

				Camera.main.fov = fov;
				// Resetting the anchor makes each frame's delta incremental, not cumulative from
				// the touch start.
				preTouch = Input.GetTouch(0).position;
			}
		}
	}

	public new void Main()
	{
	}
}
