using UnityEngine;

public class StreamTexture : MonoBehaviour {
	public float xSpeed;
	public float ySpeed;
	
	public virtual void Update()
	{
		float floatToX = renderer.material.mainTextureOffset.x  + xSpeed *Time.deltaTime;
		Vector2 offsetX = renderer.material.mainTextureOffset;
		offsetX.x = floatToX;
		renderer.material.mainTextureOffset = offsetX;
		
		float floatToY = renderer.material.mainTextureOffset.y + ySpeed *Time.deltaTime;
		Vector2 offsetY = renderer.material.mainTextureOffset;
		offsetY.y = floatToY;
		renderer.material.mainTextureOffset = offsetY;
	}
}
