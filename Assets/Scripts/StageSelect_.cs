/*
 * Runs a swipeable stage carousel. One-finger drags offset this object from the current
 * StagePosition. On release, a final swipe of 20 pixels or more steps currentStage, wrapping
 * within 0..8, and writes it to GManager.stageSelect. A tap with no movement raycasts to load
 * level 3 or play the locked sound. Position eases with SmoothDamp, and the object keeps facing
 * targetPosition.
 */
using UnityEngine;
//사실상메인임.
//스테이지 추가시 매니저에서 StageClear와 StageOpen을 초기화시켜주시면 됩니다.

public class StageSelect_ : MonoBehaviour {
	private GameObject gameManager;
	private GManager gManager;
	public int currentStage;
	
	public bool touchFlag;//스와이프 실행용
	public Vector2 lastTouch;
	
	private Vector3 velocity = Vector3.zero;
	public float Smooth = 0.3f;
	
	public Transform[] StagePosition;
	public Transform targetPosition;

	public GameObject[] StageObject;
	public GameObject StageLockObject;
	private Vector2 preTouch;//이전 터치 포지션
	
	public virtual void Awake()
	{
		gameManager = GameObject.Find("GameManager");
		gManager = (GManager)gameManager.GetComponent("GManager");
		currentStage = gManager.stageSelect;
	}
	
	public virtual void touch()
	{
		Ray ray = Camera.mainCamera.ScreenPointToRay(Input.GetTouch(0).position);
		RaycastHit hit;
		
		if(Physics.Raycast(ray, out hit, 100))
		{
			GameObject touchObj = hit.collider.gameObject;
			if(touchObj.name == StageObject[0].name){
				Application.LoadLevel(3);
			}
			else if(touchObj.name == StageLockObject.name) audio.Play();
		}
	}
	
	public virtual void Update()
	{
		Vector3 newPosition = StagePosition[currentStage].localPosition;
		if(!(gManager.gameStop)){
			if(Input.touchCount == 1){
				if(Input.GetTouch(0).phase == TouchPhase.Began){
					preTouch = Input.GetTouch(0).position;//초기에만 움직임
					lastTouch = Vector2.zero;
				}
			}
		}
		if(!(gManager.gameStop) && Input.touchCount == 1){
			// preTouch is refreshed at the end of every touched frame, so swipe is only this
			// frame's movement. lastTouch keeps the final Moved delta, and the release decision
			// uses that delta rather than the whole drag.
			Vector2 swipe = Input.GetTouch(0).position - preTouch;
			if(Input.GetTouch(0).phase == TouchPhase.Began)
				touchFlag = true;
			if(Input.GetTouch(0).phase == TouchPhase.Moved){	//Moved일때 스와이프하기
				newPosition.x += swipe.x;
				newPosition.y += swipe.y;
				lastTouch = swipe;
				touchFlag = false;
			}
			if(Input.GetTouch(0).phase == TouchPhase.Ended){
				// touchFlag survives only if no Moved phase came after Began, so only a stationary
				// tap reaches the raycast.
				if(touchFlag)
					if(Mathf.Abs(lastTouch.x) < 20)
						touch();
				// Example: a final delta x of 25 steps back one stage and -25 steps forward, and
				// stepping back from 0 wraps to 8. StagePosition therefore needs at least nine
				// entries.
				if(lastTouch.x >= 20) currentStage -= 1;
				else if (lastTouch.x <= -20) currentStage += 1;
				if(currentStage<0) currentStage = 8;
				if(currentStage>8) currentStage = 0;
				gManager.stageSelect = currentStage;
			}
			preTouch = Input.GetTouch(0).position;
		}
		transform.localPosition = Vector3.SmoothDamp(transform.localPosition, newPosition, ref velocity, Smooth);

		transform.LookAt(targetPosition);
	}
}
