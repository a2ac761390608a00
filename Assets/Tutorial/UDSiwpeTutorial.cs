/*
 * Waits for View, which moves viewObject to a fixed local height and turns on counting. It then
 * adds up vertical drag from a single touch. After more than 400 pixels it resumes game time,
 * sends View to the next tutorial and removes itself.
 */
using UnityEngine;

[System.Serializable]
public class UDSiwpeTutorial
	: MonoBehaviour
{
	private int udSwipeValue;
	
	public GameObject viewObject;
	private bool activation;
	public GameObject NextTutorial;
	
	public virtual void Start ()
	{
	}
	
	public virtual void View ()
	{
		Vector3 setPos = viewObject.transform.localPosition;
		setPos.y = -42.30159f;
		viewObject.transform.localPosition = setPos;
		
		activation = true;
	}

	public virtual void Update ()
	{
		if(Input.touchCount == 1)
		if(Input.GetTouch(0).phase == TouchPhase.Moved && activation)
		{
			udSwipeValue += (int)Mathf.Abs(Input.GetTouch(0).deltaPosition.y);
		}

		if(udSwipeValue > 400)
		{
			Time.timeScale = 1;
			NextTutorial.SendMessage("View");
			Destroy(gameObject);
		}
	}

	public virtual void Main() {}
}
