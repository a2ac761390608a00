/*
 * Picks a category from 1 to 9 by vertical mouse drag that starts on an object tagged LDCategory.
 * The result is stored in the static CategoryID that ItemShowHide reads, and this object's texture
 * scrolls toward the chosen category.
 */
using UnityEngine;

public class ItemCategoryProperty : MonoBehaviour {
	public static int CategoryID = 1;//1,2,3,4,5,6,7,8,9
	public static int CategoryState = 0;
	
	public Camera useCamera;
	public float Smooth = 0.3f;
	private int preY;
	private int deltaY ;
	/// <summary>
	/// Continuous drag value, clamped to 0.5 to 9.5.
	/// </summary>
	private float currentIDValue;
	
	
	private Ray ray;
	private RaycastHit hit;
	private float yVelocity = 0.0f;
		
	public void Awake () {
		currentIDValue = CategoryID;
	}
	
	public void Update () {
	
	    ray = useCamera.ScreenPointToRay (Input.mousePosition);

if(Input.GetMouseButtonDown(0))
	{
	    if(Physics.Raycast(ray,out hit,100))
		{
			Debug.DrawLine (ray.origin,hit.point);
			if(hit.collider.tag == "LDCategory")
			{
				CategoryState = 1;
				preY = (int)Input.mousePosition.y;
				currentIDValue = CategoryID;
			}
		}
	}
	if(Input.GetMouseButtonUp(0))
	{
		CategoryState = 0;
		currentIDValue = CategoryID;
	}
		
		
	if(Input.GetMouseButton(0))
	{
		
			
		if(CategoryState == 1)
		{
			deltaY = (int)(Input.mousePosition.y - preY);
			preY = (int)Input.mousePosition.y;
			// 100 pixels of vertical drag change the value by 1.
			currentIDValue +=(deltaY * 0.01f);
			if(currentIDValue < 0.5f)
				currentIDValue = 0.5f ;
			if(currentIDValue > 9.5f)
				currentIDValue = 9.5f ;
			
			// Adding 0.4 before truncating rounds up only from .6, so 2.5 gives 2 and 2.6 gives 3;
			// the floor of 0.5 gives 0, which becomes 1.
			CategoryID = (int)(currentIDValue + 0.4f);
			if(CategoryID<1)
				CategoryID = 1;
		}
		
	
		
	}	
		
		
		
		// Runs every frame: the offset eases toward -0.0933 per category step, for example about
		// -0.28 at 3.
		float PositionValue = Mathf.SmoothDamp(
									renderer.material.mainTextureOffset.y , 
									currentIDValue * -0.0933f, 
									ref yVelocity, 
									Smooth);
            
            
            Vector2 offset = renderer.material.mainTextureOffset; 
            	offset.y = PositionValue;
            renderer.material.mainTextureOffset = offset ;
	}
}
