/*
 * Builds the mission pages for the selected stage and lets one finger swipe a camera between them.
 * Start counts missions from that stage's clear-class array and instantiates pages of nine slots,
 * 7 units apart. Each slot gets an open or closed mission object, depending on the stage's clear
 * progress. Update moves the camera directly during a drag within clamped bounds, and on release
 * snaps it to a page stored in missionGroupSelect[0]. A tap runs a coroutine that raycasts through
 * missionCamera. Awake, the clamp and the snap all assume pages sit at x = page * 7.
 */
using UnityEngine;
using System.Collections;

public class Stage_ : MonoBehaviour {
	private GameObject gameManager;
	private GManager gManager;
	public Camera missionCamera;//mask카메라가 아닌 미션이동하는  카메라
	public float sensitive = 0.001f;
	private float xVelocity = 0.0f;
	private float Smooth = 0.03f;
	
	//미션 관련 선언부
	public int totalMissionCount;
	public int lastPageMissionCount;
	public int totalMissionPage;
	
	//시작시 각 미션별 object
	public GameObject MissionSelectObject;
	public GameObject MissionClosedObject;
	public GameObject MissionPageObject;
	public GameObject[] MissionPageInst;
	public GameObject[] MissionSelectInst;
	
	public GameObject Stage01_MissionObject;
	public GameObject Stage02_MissionObject;
	public GameObject Stage03_MissionObject;
	public GameObject Stage04_MissionObject;
	public GameObject Stage_LockObject;
	
	public GameObject particleObject;
	
	//스와이프를 위한 선언
	public int currentPage;
	public bool touchFlag;	//스와이프 실행용
	public float newPositionX;
	private Vector2 preTouch;//이전 터치 포지션

	public virtual void Awake()
	{
		gameManager = GameObject.Find("GameManager");
		gManager = (GManager)gameManager.GetComponent("GManager");
		currentPage = gManager.missionGroupSelect[0];
		// Restores the camera target to the last viewed page stored in the manager.
		newPositionX = currentPage * 7;
	}
	
	public virtual void Start()
	{
		//----새로스테이지가 추가되면 여기서 if문으로 Length값 넣어주기
		if(gManager.stageSelect == 0) totalMissionCount = gManager.clearClass_01.Length;
		else if(gManager.stageSelect == 1) totalMissionCount = gManager.clearClass_02.Length;
		else if(gManager.stageSelect == 2) totalMissionCount = gManager.clearClass_03.Length;
		else if(gManager.stageSelect == 3) totalMissionCount = gManager.clearClass_04.Length;
		//추가 종료
		totalMissionPage = (totalMissionCount + 1) / 9;
		lastPageMissionCount = (totalMissionCount + 1) % 9;
		MissionPageInst = new GameObject[totalMissionPage + 1];
		MissionSelectInst = new GameObject[totalMissionCount];
		
		//----아래 부터는 건들 필요가 없음
		Time.timeScale = 0;	//인스턴스를 생성할때 시간을 잠시 멈춘후 이후에 다시 시작
		// A 3x3 grid in row-major order from top-left, indexed by the slot number within a page.
		Vector3[] position = new Vector3[]{	//미션창에서 미션이 나타나는 위치
			new Vector3(-2, 2.5f, 10), new Vector3(0, 2.5f, 10), new Vector3(2, 2.5f, 10),
			new Vector3(-2, 0, 10), new Vector3(0, 0, 10), new Vector3(2, 0, 10),
			new Vector3(-2, -2.5f, 10), new Vector3(0, -2.5f, 10), new Vector3(2, -2.5f, 10)
        };
		for(int pageNum = 0; pageNum < totalMissionPage; pageNum++){
			//페이지 생성
			string pageName = "MissionPage" + (pageNum + 1);
			MissionPageInst[pageNum] = (GameObject)Instantiate(MissionPageObject);
			MissionPageInst[pageNum].name = pageName;
			MissionPageInst[pageNum].transform.parent = GameObject.Find("Stage_").transform;
			
			//미션 생성
			for(int num = 0; num < 9; num++){
				string missionNum = (pageNum + 1) + "-" + (num + 1);
				string missionName = "Mission_" + missionNum;
				int missionInst = pageNum * 9 + num;
				//누적클리어되어있는 미션
				if(missionInst <= gManager.stageClear[gManager.stageSelect]){
					MissionSelectInst[missionInst] = (GameObject)Instantiate(MissionSelectObject);
					MissionSelectInst[missionInst].SendMessage("SetMyID", missionInst);	//MissionClass에 missionInst(MissionGroup array넘버 순서) 값을 넘겨줌.
					MissionSelectInst[missionInst].SendMessage("SetTitle", missionNum);
				}
				//미완료 미션
				else{
					MissionSelectInst[missionInst] = (GameObject)Instantiate(MissionClosedObject);
					MissionSelectInst[missionInst].SendMessage("SetMyID", missionInst);	//MissionClass에 missionInst(MissionGroup array넘버 순서) 값을 넘겨줌.
					MissionSelectInst[missionInst].SendMessage("SetTitle", " ");
				}
				//미션 배치
				MissionSelectInst[missionInst].transform.localPosition = position[num];
				MissionSelectInst[missionInst].transform.parent = MissionPageInst[pageNum].transform;
			}
			//페이지배치
			Vector3 pagePosition = MissionPageInst[pageNum].transform.localPosition;
			pagePosition.x = pageNum * 7;
			MissionPageInst[pageNum].transform.localPosition = pagePosition;
		}
		Time.timeScale = 1;	//인스턴스 생성이 끝나면 시간을 다시 살린다.
	}
	
	IEnumerator touch()
	{
		// Written as a coroutine so it can wait 0.5 s between destroying the hit object and
		// sending "ChangeMission" to its parent. The particle is spawned at the hit object's pose
		// before the destroy.
		Ray ray = missionCamera.ScreenPointToRay(Input.GetTouch(0).position);
		RaycastHit hit;
		
		if(Physics.Raycast(ray, out hit, 100))
		{
			GameObject touchObj = hit.collider.gameObject;
			if(touchObj.name == Stage01_MissionObject.name){
				GameObject hitParticle = (GameObject)Instantiate(particleObject, touchObj.transform.position, touchObj.transform.rotation);
				GameObject touchParent = touchObj.transform.parent.gameObject;
				Destroy(touchObj);
				yield return new WaitForSeconds(0.5f);
				touchParent.SendMessage("ChangeMission");
			}
			else if(touchObj.name == Stage_LockObject.name) audio.Play();
		}
	}
	
	public virtual void Update()
	{
		if(!(gManager.gameStop)){
			if(Input.touchCount == 1){//터치는 한손가락으로만 적용
				if(Input.GetTouch(0).phase == TouchPhase.Began){
					preTouch = Input.GetTouch(0).position;//초기에만 움직임
				}
			}
		}
		if(!(gManager.gameStop) && Input.touchCount == 1){
			// preTouch is updated at the end of each touched frame, so this is the per-frame
			// finger movement.
			Vector2 swipe = Input.GetTouch(0).position - preTouch;
			if(Input.GetTouch(0).phase == TouchPhase.Began)
				touchFlag = true;
			if(Input.GetTouch(0).phase == TouchPhase.Moved){	//Moved일때 스와이프하기
				touchFlag = false;
				// Dragging moves the camera against the finger at 0.01 units per pixel, clamped to
				// one unit beyond the first and last page. Example: 3 pages allow x from -1 to 15.
				newPositionX = missionCamera.transform.localPosition.x - swipe.x * 0.01f;
				if(newPositionX < -1) newPositionX = -1;
				if(newPositionX > (totalMissionPage - 1) * 7 + 1) newPositionX = (totalMissionPage - 1) * 7 + 1;
			}
			if(Input.GetTouch(0).phase == TouchPhase.Ended){
				if(touchFlag)
					if(Mathf.Abs(swipe.x) < 10)
						StartCoroutine(touch());
				// A final delta beyond 10 pixels moves one page. Otherwise the camera snaps by
				// truncating (x + 4) / 7, so x = 3.2 gives 1.03 and selects page 1. The page is
				// then clamped to the valid range.
				if(swipe.x > 10) currentPage -= 1;
				else if (swipe.x < -10) currentPage += 1;
				else currentPage = (int)((missionCamera.transform.localPosition.x + 4)/7);
				if(currentPage<0) currentPage = 0;
				if(currentPage>totalMissionPage - 1) currentPage = totalMissionPage - 1;
				gManager.missionGroupSelect[0] = currentPage;
				newPositionX = currentPage * 7;
				touchFlag = true;
			}
			preTouch = Input.GetTouch(0).position;
		}
		// During a move, the camera jumps straight to newPositionX and the frame ends, skipping
		// the easing below.
		if(Input.touchCount == 1)
			if(Input.GetTouch(0).phase == TouchPhase.Moved){
				Vector3 movedPosition = missionCamera.transform.localPosition;
				movedPosition.x = newPositionX;
				missionCamera.transform.localPosition = movedPosition;
				return;
			}
		// Outside a drag, x is recomputed each frame with Mathf.SmoothDamp from newPositionX and
		// the camera's x, with xVelocity carried between frames.
		float positionX = Mathf.SmoothDamp(newPositionX, missionCamera.transform.localPosition.x, ref xVelocity, 0.5f*Time.deltaTime);
		Vector3 cameraPosition = missionCamera.transform.localPosition;
		cameraPosition.x = positionX;
		missionCamera.transform.localPosition = cameraPosition;
	}
}
