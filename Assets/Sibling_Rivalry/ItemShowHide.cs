/*
 * Slides this item horizontally depending on the shared CategoryID. The item whose MyID matches
 * eases back to the local x it had at Start, and the others ease out to OutsidePosition. Start
 * records that x before moving non-matching items out at once, so the visible spot is preserved.
 */
using UnityEngine;

public class ItemShowHide : MonoBehaviour {
	public int MyID = 1;
	public float OutsidePosition = 200.0f;
	public float Smooth = 0.3f;
	public float prePosition;
	/// <summary>
	/// SmoothDamp's running velocity, kept across frames and across target changes.
	/// </summary>
	private float xVelocity = 0.0f;
		
	public void Start () {
		prePosition = gameObject.transform.localPosition.x ;
		
		if(ItemCategoryProperty.CategoryID != MyID)
		{
			Vector3 position = gameObject.transform.localPosition ;
      		position.x = OutsidePosition;
			gameObject.transform.localPosition = position;
			
		}
	
	}
	
	public void Update () {
		
		float PositionValue;
		if(ItemCategoryProperty.CategoryID == MyID)
		{
		 PositionValue = Mathf.SmoothDamp( transform.localPosition.x , 
		 																	prePosition,
		                                  ref xVelocity, 
		                                  Smooth);
		}
		else
		{
		 PositionValue = Mathf.SmoothDamp( transform.localPosition.x , 
		 																	OutsidePosition,
		                                  ref xVelocity, 
		                                  Smooth);
		}
            Vector3 position = transform.localPosition; 
            	position.x = PositionValue;
            transform.localPosition = position ;
	}
}
