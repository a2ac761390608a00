/*
 * Drives the title screen's start button. Each frame, Update chooses mouse handling when
 * gManager.pcOn is 0 and touch handling when it is 1, and hides the button while gameStop is set.
 * The button's texture records whether it is pressed: a press on it switches to startButton[1],
 * moving off it switches back, and a release while pressed loads scene 3.
 */
using UnityEngine;

[System.Serializable]
public class Title
	: MonoBehaviour
{
	private GameObject gameManager;
	private GManager gManager;
	
	public GUITexture start;
	public Texture2D[] startButton;
	public GameObject startBox;
	public Camera GUICamera;

	public virtual void Awake()
	{	
		gameManager = GameObject.Find("GameManager");
		gManager = (GManager)gameManager.GetComponent("GManager");
	}

	public virtual void Update ()
	{
		if(gManager.pcOn == 0)
		{
			Pc();
		}
		if(gManager.pcOn == 1)
		{
			Mobile();
		}
		
		if(gManager.gameStop == true && start.enabled == true)
		{
			start.enabled = false;
		}
		if(gManager.gameStop == false && start.enabled == false)
		{
			start.enabled = true;
		}
	}

	/// <summary>
	/// Casts a ray from GUICamera through the single touch, or else through the mouse, for up to
	/// 100 units. The hit counts only when the collider's object has the same name as inObject.
	/// </summary>
	public virtual bool HitTest(GameObject inObject)
	{
		Ray testRay;
		RaycastHit hit; 

		if (Input.touchCount == 1)
		{
			testRay = GUICamera.ScreenPointToRay(Input.GetTouch(0).position);
		}
		else
		{
			testRay = GUICamera.ScreenPointToRay(Input.mousePosition);
		}
		
		return Physics.Raycast(testRay, out hit, 100) && hit.collider.gameObject.name == inObject.name;
	}

	public virtual void Pc()
	{
		if(start.enabled) 
		{
			if(Input.GetMouseButtonDown(0) && HitTest(startBox))
			{
				GameStartBegan();
			}
			if(Input.GetMouseButtonUp(0) && HitTest(startBox))
			{
				GameStartEnded();
			}
			// Runs every frame while the button is shown, so moving the pointer off the button
			// cancels the press before any release.
			if(!HitTest(startBox))
			{
				GameStartCanceled();
			}
		}
	}

	public virtual void Mobile()
	{
		if(start.enabled && Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began && HitTest(startBox))
			{
				GameStartBegan();
			}
			if(Input.GetTouch(0).phase == TouchPhase.Ended && HitTest(startBox))
			{
				GameStartEnded();
			} 
			if(!HitTest(startBox))
			{
				GameStartCanceled();
			}
		}
	}

	public virtual void GameStartBegan()
	{
		if(start.texture == startButton[0])
		{
			start.texture = startButton[1];
			startBox.renderer.material.mainTexture = startButton[1];
		}
	}

	public virtual void GameStartEnded()
	{
		if(start.texture == startButton[1])
		{
			if(gManager.soundOnOff == 0)
			{
				// A soundOnOff value of 0 means sound is on, so GManager's audio plays before the
				// scene changes.
				gManager.audio.Play();
			}
			Application.LoadLevel(3);
		}
	}

	public virtual void GameStartCanceled()
	{
		if(start.texture == startButton[1])
		{
			start.texture = startButton[0];
			startBox.renderer.material.mainTexture = startButton[0];
		}
	}

	public virtual void Main() {}
}
