/*
 * Pauses game time, then adds up how far a single touch is dragged horizontally in pixels. After
 * more than 400 pixels it sends View to the next tutorial and removes itself, leaving time paused.
 */
using UnityEngine;

[System.Serializable]
public class LRSiwpeTutorial
	: MonoBehaviour
{
	private int lrSwipeValue;

	public GameObject NextTutorial;


	public virtual void Start()
	{
		Time.timeScale = 0;
	}

	public virtual void Update ()
	{
		if(Input.touchCount == 1)
		if(Input.GetTouch(0).phase == TouchPhase.Moved)
		{
			lrSwipeValue += (int)Mathf.Abs(Input.GetTouch(0).deltaPosition.x);
		}

		if(lrSwipeValue > 400)
		{
			NextTutorial.SendMessage("View");
			Destroy(gameObject);
		}

	}

	public virtual void Main() {}
}
