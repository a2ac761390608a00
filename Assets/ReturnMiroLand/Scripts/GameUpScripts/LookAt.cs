/*
 * Each frame turns this object's forward axis toward targetObject. With yInvert, it adds 180
 * degrees of yaw so its back faces the target.
 */
using UnityEngine;

[System.Serializable]
public class LookAt : MonoBehaviour
{
	public GameObject targetObject; //向く対象
	public bool yInvert;
	
	void Update()
	{
		gameObject.transform.LookAt(targetObject.transform);
		
		if(yInvert == true)
		{
			Vector3 angles = gameObject.transform.localEulerAngles;
			angles.y = gameObject.transform.localEulerAngles.y + 180;
			gameObject.transform.localEulerAngles = angles;
		}
	}
}
