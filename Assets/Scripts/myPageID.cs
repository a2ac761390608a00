/*
 * Highlights a page indicator each frame. In scene 2 it shows onTexture when stageSelect equals
 * pageID, and in scene 3 when missionGroupSelect[0] does; otherwise it shows offTexture. In other
 * scenes the texture is left unchanged.
 */
using UnityEngine;

[System.Serializable]
public class myPageID
	: MonoBehaviour
{
	private GameObject gameManager;
	private GManager gManager;

	public Texture2D onTexture;
	public Texture2D offTexture;
	
	public int pageID;
	
	public virtual void Awake()
	{
		gameManager = GameObject.Find("GameManager");
		gManager = (GManager)gameManager.GetComponent("GManager");
	}

	public virtual void Update ()
	{
		if(Application.loadedLevel == 2)
		{
			if(gManager.stageSelect == pageID) 
			{
				gameObject.renderer.material.mainTexture = onTexture;
			}
			else
			{
				gameObject.renderer.material.mainTexture = offTexture;
			}
		}
		else if(Application.loadedLevel == 3)
		{
			if(gManager.missionGroupSelect[0] == pageID) 
			{
				gameObject.renderer.material.mainTexture = onTexture;
			}
			else
			{
				gameObject.renderer.material.mainTexture = offTexture;
			}
		}
	}

	public virtual void Main() {}
}
