using UnityEngine;

public class ItemShowHide : MonoBehaviour {
	public int MyID = 1;
	public float OutsidePosition = 200.0f;
	public float Smooth = 0.3f;
	public float prePosition;
	private float xVelocity = 0.0f;
		
	public void Start () {
		prePosition = gameObject.transform.localPosition.x ;
		
		if(ItemCategoryProperty.CategoryID != MyID)
		{
			float tempPosition;
			tempPosition = OutsidePosition;
			Vector3 setZero = gameObject.transform.localPosition ;
      		setZero.x = tempPosition;
			Vector3 setTarget0 = gameObject.transform.localPosition = setZero;
			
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
            float tempValue = PositionValue;
            Vector3 conTempValue = transform.localPosition; 
            	conTempValue.x = tempValue;
            Vector3 conTempValue2 = transform.localPosition = conTempValue ;
	}
}
