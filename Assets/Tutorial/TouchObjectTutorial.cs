/*
 * Stays in place until View moves it to local z = 0 and switches it on. From then on it turns each
 * frame to face the camera found at CamAxis/Camera.
 */
using UnityEngine;

[System.Serializable]
public class TouchObjectTutorial
	: MonoBehaviour
{
	public GameObject cameraObj;
	
	private bool activation;
	
	public virtual void Start ()
	{
		cameraObj = GameObject.Find("CamAxis/Camera");
	}
	
	public virtual void View ()
	{
		Vector3 setPos = gameObject.transform.localPosition;
		setPos.z = 0;
		gameObject.transform.localPosition = setPos;
		
		activation = true;
	}
	
	public virtual void Update ()
	{
		
		if(cameraObj && activation)
		{
			gameObject.transform.LookAt(cameraObj.transform);
		}
	}

	public virtual void Main() {}
}
