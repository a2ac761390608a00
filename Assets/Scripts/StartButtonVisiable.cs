/*
 * Every frame, places this object at local x 2 while the game runs, and at x -200 while
 * gManager.gameStop is set.
 */
using UnityEngine;

public class StartButtonVisiable : MonoBehaviour {
	private GameObject gameManager;
	private GManager gManager;
	
	public virtual void Awake()
	{
		gameManager = GameObject.Find("GameManager");
		gManager = (GManager)gameManager.GetComponent("GManager");
	}
	
	public virtual void Update()
	{
		Vector3 position = gameObject.transform.localPosition;
		if(!gManager.gameStop)
			position.x = 2;
		else
			position.x = -200;
		gameObject.transform.localPosition = position;
	}
}
