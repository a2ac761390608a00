/*
 * Pauses game time while it is shown. A new single touch swaps the image to NextImage, and lifting
 * or cancelling that touch resumes time and removes the object.
 */
using UnityEngine;

[System.Serializable]
public class TutorialImage
	: MonoBehaviour
{
	public Texture2D NextImage;
	
	public GameObject ImageObject;

	
	public virtual void Start()
	{
		Time.timeScale = 0;
	}

	public virtual void Update ()
	{
		if(Input.touchCount == 1)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				ImageObject.renderer.material.mainTexture = NextImage;
			}
			if(Input.GetTouch(0).phase == TouchPhase.Canceled || Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				Time.timeScale = 1;
				Destroy(gameObject);
			}
		}
	}

	public virtual void Main() {}
}
