/*
 * Backs one entry in a mission list. SetMyID stores the entry's index and hides the level objects
 * above its clear class, and ChangeMission records the index for the current stage and opens that
 * stage's scene.
 */
using UnityEngine;

[System.Serializable]
public class myMissionID
	: MonoBehaviour
{
	private GameObject gameManager;
	private GManager gManager;

	public GameObject[] levelsObj;
	public GameObject title;

	public int missionID;
	
	public virtual void Awake()
	{	
		gameManager = GameObject.Find("GameManager");
		gManager = (GManager)gameManager.GetComponent("GManager");
	}

	public virtual void SetMyID(int in_ID)
	{
		missionID = in_ID;
		
		// Reads from clearClass_01 whatever stageSelect holds. A class of 0 hides all three
		// objects, 1 leaves one shown, 2 leaves two, and 3 or more hides none.
		int clear = gManager.clearClass_01[missionID];
		
		if(clear == 0)
		{
			levelsObj[0].SetActiveRecursively(false);
			levelsObj[1].SetActiveRecursively(false);
			levelsObj[2].SetActiveRecursively(false);
		}
		else if(clear == 1)
		{
			levelsObj[1].SetActiveRecursively(false);
			levelsObj[2].SetActiveRecursively(false);
		}
		else if(clear == 2)
		{
			levelsObj[2].SetActiveRecursively(false);
		}
	}

	public virtual void SetTitle(object in_Title)
	{
		TextMesh titleText = (TextMesh)title.GetComponent(typeof(TextMesh));
		 // The argument must be a string or null, or the cast throws.
		 titleText.text = (string) in_Title;
	}
	
	public virtual void ChangeMission()
	{
		// Only stages 0 to 2 load a scene (4, 5 or 6); other stages just record the index.
		gManager.missionSelect[gManager.stageSelect] = missionID;
		if(gManager.stageSelect == 0)
		{
			Application.LoadLevel(4);
		}
		if(gManager.stageSelect == 1)
		{
			Application.LoadLevel(5);
		}
		if(gManager.stageSelect == 2)
		{
			Application.LoadLevel(6);
		}
	}

	public virtual void Update ()
	{}

	public virtual void Main() {}
}
