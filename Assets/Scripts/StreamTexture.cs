/*
 * Scrolls the renderer material's main texture offset by xSpeed and ySpeed units per second. Each
 * axis is updated in its own read-modify-write step, so the texture keeps flowing.
 */
using UnityEngine;

public class StreamTexture : MonoBehaviour {
	public float xSpeed;
	public float ySpeed;
	
	public virtual void Update()
	{
		Vector2 offsetX = renderer.material.mainTextureOffset;
		offsetX.x = renderer.material.mainTextureOffset.x  + xSpeed *Time.deltaTime;
		renderer.material.mainTextureOffset = offsetX;
		
		Vector2 offsetY = renderer.material.mainTextureOffset;
		offsetY.y = renderer.material.mainTextureOffset.y + ySpeed *Time.deltaTime;
		renderer.material.mainTextureOffset = offsetY;
	}
}
