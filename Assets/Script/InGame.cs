/*
 * Runs one mission scene using shared state on the GManager component of "GameManager". On Awake
 * it shows the mission label, instantiates the mission prefab, plays the music when soundOnOff is
 * 0, and starts the ready/go countdown that counts tagged objects. Update polls request flags set
 * elsewhere (music play and pause, volume, next stage, mission clear) and clears each one after
 * acting on it, so each request runs once. A click or single tap raycasts into the scene and
 * destroys objects tagged Obj or ObjCollider, spawning a particle. NextStage advances the mission,
 * rebuilds the stage, saves progress to PlayerPrefs and raises the camera flags GameCamera reads;
 * at mission 111 it loads scene 2 instead.
 */
using UnityEngine;
using System.Collections;

public class InGame : MonoBehaviour {
	private GameObject gameManager;
	private GManager gManager;
	
	private GameObject stopButton;
	
	private Ray ray;
	private RaycastHit hit;
	private GameObject touchObj;
	
	public GameObject CameraAnimation;
	
	public GameObject levelBox;
	public GameObject[] stage;
	public GameObject[] tutorial;
	public GameObject stageTransform;
	public AudioClip stageBGM;
	public GUITexture stagePoint;
	
	public GUITexture ready;
	public GUITexture go;
	
	/// <summary>
	/// The current mission index plus one, compared against the stored stageClear value.
	/// </summary>
	private int so;
	/// <summary>
	/// Plant count taken once after the countdown; MissionClear compares the live count against it.
	/// </summary>
	private int totalPlant;
	
	private GameObject hitParticle;
	
	/// <summary>
	/// Set on touch Began and cleared on Moved, so a drag that ends on an object is not treated as
	/// a tap.
	/// </summary>
	private bool tapCheck;
	
	public void Awake(){
		gameManager = GameObject.Find("GameManager");
		gManager = gameManager.GetComponent<GManager>();
		// Both calls read missionSelect through gManager, so gManager has to be fetched first.
		StagePoint();
		StageSetting();
		
		audio.clip = stageBGM;
		if (gManager.soundOnOff == 0)
			audio.Play();
		
		StartCoroutine(TotalObject());
	}
	
	public void Update(){
		// pcOn 0 reads the mouse and 1 reads touches; any other value takes no input.
		if (gManager.pcOn == 0)
			Pc();
		if (gManager.pcOn == 1)
			Mobile();
		// bGmOn and bGmOff are one-shot requests that are acted on only when soundOnOff agrees
		// with them; otherwise they stay set.
		if (gManager.soundOnOff == 0 && gManager.bGmOn == true){
			audio.Play();
			gManager.bGmOn = false;
		}
		if (gManager.soundOnOff == 1 && gManager.bGmOff == true){
			audio.Pause();
			gManager.bGmOff = false;
		}
		if (gManager.nextStart == true){
			NextStage();
			gManager.nextStart = false;
		}
		// Full volume while the game runs and 0.3 while it is stopped, each applied once per
		// request.
		if (gManager.gameStop == false && gManager.volumeUp == true){
			audio.volume = 1;
			gManager.volumeUp = false;
		}
		if (gManager.gameStop == true && gManager.volumeDown == true){
			audio.volume = 0.3f;
			gManager.volumeDown = false;
		}
		// A clear request waits while any Mob remains, because the flag is left set until mob
		// reaches 0.
		if (gManager.mob == 0 && gManager.missionClear == true){
			StartCoroutine(MissionClear());
			gManager.missionClear = false;
		}
	}
	
	public void Pc(){
		// Input is ignored while the game is stopped or while the ready or go texture is showing.
		if (gManager.gameStop == false && ready.enabled == false && go.enabled == false){
			// The ray is refreshed every frame, so on button release it points at the cursor's
			// final position.
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Input.GetMouseButtonUp(0)){
				HitObjectEnded();
			}
		}
	}
	
	public void Mobile(){
		if (gManager.gameStop == false && ready.enabled == false && go.enabled == false){
			// Only single-finger touches count; the ray follows the touch so that on Ended it uses
			// the release point.
			if (Input.touchCount == 1){
				ray = Camera.main.ScreenPointToRay (Input.GetTouch(0).position);
				if (Input.GetTouch(0).phase == TouchPhase.Began)
					tapCheck = true;
				if (Input.GetTouch(0).phase == TouchPhase.Moved)
					tapCheck = false;
				if (Input.GetTouch(0).phase == TouchPhase.Ended && tapCheck == true){
					HitObjectEnded();
				}
			}	
		}
	}
	
	public IEnumerator TotalObject(){
		// Mission 54 skips the countdown and the counting and only sets comingStage, leaving the
		// counters as they were.
		if (gManager.missionSelect[gManager.stageSelect] == 54)
			gManager.comingStage = true;
		
		if (gManager.missionSelect[gManager.stageSelect] != 54){
			// The counters are zeroed for the 1.5 seconds of ready (1 s) and go (0.5 s), then
			// filled by tag once the countdown ends.
			gManager.mob = 0;
			gManager.obj = 0;
			gManager.plant = 0;
			ready.enabled = true;
			yield return new WaitForSeconds(1);
			ready.enabled = false;
			go.enabled = true;
			yield return new WaitForSeconds(0.5f);
			go.enabled = false;
			gManager.mob = GameObject.FindGameObjectsWithTag("Mob").Length;
			// Lock objects count toward obj together with Obj objects.
			gManager.obj = GameObject.FindGameObjectsWithTag("Obj").Length+GameObject.FindGameObjectsWithTag("Lock").Length;
			gManager.plant = GameObject.FindGameObjectsWithTag("Plant").Length;
			totalPlant = gManager.plant;
			// timeStart is raised only after the counts are in place.
			gManager.timeStart = true;
		}
	}
	
	public void StageSetting(){
		// In stage 0, a mission that has a tutorial prefab shows it only while its clearClass_01
		// entry is 0 and shows the regular prefab after that. Stages 1 to 3 always use the regular
		// prefab, and any other stageSelect instantiates nothing.
		if (gManager.stageSelect == 0){
			if (tutorial[gManager.missionSelect[gManager.stageSelect]] == null)
				stageTransform = (GameObject)Instantiate(stage[gManager.missionSelect[gManager.stageSelect]]);
			else {
				if (gManager.clearClass_01[gManager.missionSelect[gManager.stageSelect]] == 0)
					stageTransform = (GameObject)Instantiate(tutorial[gManager.missionSelect[gManager.stageSelect]]);
				else
					stageTransform = (GameObject)Instantiate(stage[gManager.missionSelect[gManager.stageSelect]]);
				}
		}
		if (gManager.stageSelect == 1)
			stageTransform = (GameObject)Instantiate(stage[gManager.missionSelect[gManager.stageSelect]]);
		if (gManager.stageSelect == 2)
			stageTransform = (GameObject)Instantiate(stage[gManager.missionSelect[gManager.stageSelect]]);
		if (gManager.stageSelect == 3)
			stageTransform = (GameObject)Instantiate(stage[gManager.missionSelect[gManager.stageSelect]]);
	}
	
	public void StagePoint(){
		// Integer division gives nine missions per group: index 20 gives 20/9+1 = 3 and 20%9+1 =
		// 3, shown as "3-3"; index 0 shows "1-1".
		string setNumber = (gManager.missionSelect[gManager.stageSelect]/9+1)+"-"+(gManager.missionSelect[gManager.stageSelect]%9+1);
		TextMesh tm = levelBox.GetComponent<TextMesh>();
		tm.text = setNumber;
	}
	
	public void NextStage(){
		// The old stage is destroyed before the index increments, and NextCamera reads the new
		// index: finishing mission 11 gives 12, which starts the camera tween.
		if (gManager.missionSelect[gManager.stageSelect] != 111){
			Destroy(stageTransform);
			gManager.missionSelect[gManager.stageSelect] += 1;
			
			NextCamera();
			gManager.nextCamera = true;
			gManager.nextTimeReady = true;
			
			// The group is the index divided by 9 for indexes 0 to 80, for example 40 gives group
			// 4; higher indexes leave the stored group unchanged.
			if (gManager.missionSelect[gManager.stageSelect] >= 0 && gManager.missionSelect[gManager.stageSelect] <= 8)
				gManager.missionGroupSelect[gManager.stageSelect] = 0;
			
			if (gManager.missionSelect[gManager.stageSelect] >= 9 && gManager.missionSelect[gManager.stageSelect] <= 17)
				gManager.missionGroupSelect[gManager.stageSelect] = 1;
			
			if (gManager.missionSelect[gManager.stageSelect] >= 18 && gManager.missionSelect[gManager.stageSelect] <= 26)
				gManager.missionGroupSelect[gManager.stageSelect] = 2;
			
			if (gManager.missionSelect[gManager.stageSelect] >= 27 && gManager.missionSelect[gManager.stageSelect] <= 35)
				gManager.missionGroupSelect[gManager.stageSelect] = 3;
			
			if (gManager.missionSelect[gManager.stageSelect] >= 36 && gManager.missionSelect[gManager.stageSelect] <= 44)
				gManager.missionGroupSelect[gManager.stageSelect] = 4;
			
			if (gManager.missionSelect[gManager.stageSelect] >= 45 && gManager.missionSelect[gManager.stageSelect] <= 53)
				gManager.missionGroupSelect[gManager.stageSelect] = 5;
			
			if (gManager.missionSelect[gManager.stageSelect] >= 54 && gManager.missionSelect[gManager.stageSelect] <= 62)
				gManager.missionGroupSelect[gManager.stageSelect] = 6;
			
			if (gManager.missionSelect[gManager.stageSelect] >= 63 && gManager.missionSelect[gManager.stageSelect] <= 71)
				gManager.missionGroupSelect[gManager.stageSelect] = 7;
			
			if (gManager.missionSelect[gManager.stageSelect] >= 72 && gManager.missionSelect[gManager.stageSelect] <= 80)
				gManager.missionGroupSelect[gManager.stageSelect] = 8;
			
			// The save runs after the group update; the stage is then rebuilt for the new index
			// and the camera clip is replayed.
			MissionSelectSave();
			StagePoint();
			StageSetting();
			StartCoroutine(TotalObject());
			CameraAnimation.animation.Rewind();
			CameraAnimation.SendMessage("PlayAnimation");
		}
		
		// This also runs in the same call that moved the index from 110 to 111, so the rebuilt
		// mission is immediately left. The loaded scene (4 to 7) decides which stage is unlocked
		// and selected, the choice is stored in PlayerPrefs, and scene 2 is loaded.
		if (gManager.missionSelect[gManager.stageSelect] == 111){
			if (Application.loadedLevel == 4){
				gManager.stageOpen[1] = 2;
				gManager.stageSelect = 1;
				PlayerPrefs.SetInt("StageOpen_01",2);
				PlayerPrefs.SetInt("StageSelect",1);
			}
			if (Application.loadedLevel == 5){
				gManager.stageOpen[2] = 2;
				gManager.stageSelect = 2;
				PlayerPrefs.SetInt("StageOpen_02",2);
				PlayerPrefs.SetInt("StageSelect",2);
			}
			if (Application.loadedLevel == 6){
				gManager.stageOpen[3] = 2;
				gManager.stageSelect = 3;
				PlayerPrefs.SetInt("StageOpen_03",2);
				PlayerPrefs.SetInt("StageSelect",3);
			}
			if (Application.loadedLevel == 7){
				gManager.stageSelect = 3;
				PlayerPrefs.SetInt("StageSelect",3);
			}
			Application.LoadLevel(2);
		}
	}
	
	/// <summary>
	/// After a one-second wait, the next stage opens only if the Plant count still equals the count
	/// taken at the start.
	/// </summary>
	public IEnumerator MissionClear(){
		yield return new WaitForSeconds(1);
		if (totalPlant == gManager.plant){
			gManager.nextStageOpen = true;
			
			so = gManager.missionSelect[gManager.stageSelect]+1;
			// stageClear keeps the highest mission+1 reached: clearing mission 5 stores 6 only if
			// the stored value is below 6, so replaying an earlier mission never lowers it.
			if (gManager.stageClear[gManager.stageSelect] < so){
				gManager.stageClear[gManager.stageSelect] = so;
				StageClearSave();
			}
		}
	}
	
	public void NextCamera(){
		// Stage 3 never starts a tween; in other stages only missions 12 and 24 do.
		if (gManager.stageSelect != 3){
			if (gManager.missionSelect[gManager.stageSelect] == 12)
				gManager.nextCameraMove = true;
			if (gManager.missionSelect[gManager.stageSelect] == 24)
				gManager.nextCameraMove = true;
		}
	}
	
	public void HitObjectEnded(){
		// The ray reaches up to 100 units and acts on the nearest hit collider only.
		if (Physics.Raycast(ray, out hit, 100)){
			if (hit.collider.tag == "Obj"){
				touchObj = hit.collider.gameObject;
				hitParticle = (GameObject)Instantiate(gManager.particle_01,touchObj.transform.position,touchObj.transform.rotation);
				Destroy(touchObj);
			}
			// An ObjCollider hit removes the collider's parent object, while the particle is
			// placed at the collider's own transform.
			if (hit.collider.tag == "ObjCollider"){
				touchObj = hit.collider.gameObject;
				hitParticle = (GameObject)Instantiate(gManager.particle_01,touchObj.transform.position,touchObj.transform.rotation);
				Destroy(touchObj.transform.parent.gameObject);
			}
		}
	}
	
	/// <summary>
	/// PlayerPrefs keys use the suffixes _01 to _04 for stages 0 to 3, and groups use the same
	/// nine-wide index ranges as NextStage.
	/// </summary>
	public void MissionSelectSave(){
		if (gManager.stageSelect == 0){
			PlayerPrefs.SetInt("MissionSelect_01",gManager.missionSelect[0]);
			
			if (gManager.missionSelect[0] >= 0 && gManager.missionSelect[0] <= 8)
				PlayerPrefs.SetInt("MissionGroupSelect_01",0);
			if (gManager.missionSelect[0] >= 9 && gManager.missionSelect[0] <= 18)
				PlayerPrefs.SetInt("MissionGroupSelect_01",1);
			if (gManager.missionSelect[0] >= 18 && gManager.missionSelect[0] <= 26)
				PlayerPrefs.SetInt("MissionGroupSelect_01",2);
			if (gManager.missionSelect[0] >= 27 && gManager.missionSelect[0] <= 35)
				PlayerPrefs.SetInt("MissionGroupSelect_01",3);
			if (gManager.missionSelect[0] >= 36 && gManager.missionSelect[0] <= 44)
				PlayerPrefs.SetInt("MissionGroupSelect_01",4);
			if (gManager.missionSelect[0] >= 45 && gManager.missionSelect[0] <= 53)
				PlayerPrefs.SetInt("MissionGroupSelect_01",5);
			if (gManager.missionSelect[0] >= 54 && gManager.missionSelect[0] <= 62)
				PlayerPrefs.SetInt("MissionGroupSelect_01",6);
			if (gManager.missionSelect[0] >= 63 && gManager.missionSelect[0] <= 71)
				PlayerPrefs.SetInt("MissionGroupSelect_01",7);
			if (gManager.missionSelect[0] >= 72 && gManager.missionSelect[0] <= 80)
				PlayerPrefs.SetInt("MissionGroupSelect_01",8);
		}
		
		if (gManager.stageSelect == 1){
			PlayerPrefs.SetInt("MissionSelect_02",gManager.missionSelect[1]);
			
			if (gManager.missionSelect[1] >= 0 && gManager.missionSelect[1] <= 8)
				PlayerPrefs.SetInt("MissionGroupSelect_02",0);
			if (gManager.missionSelect[1] >= 9 && gManager.missionSelect[1] <= 17)
				PlayerPrefs.SetInt("MissionGroupSelect_02",1);
			if (gManager.missionSelect[1] >= 18 && gManager.missionSelect[1] <= 26)
				PlayerPrefs.SetInt("MissionGroupSelect_02",2);
			if (gManager.missionSelect[1] >= 27 && gManager.missionSelect[1] <= 35)
				PlayerPrefs.SetInt("MissionGroupSelect_02",3);
			if (gManager.missionSelect[1] >= 36 && gManager.missionSelect[1] <= 44)
				PlayerPrefs.SetInt("MissionGroupSelect_02",4);
			if (gManager.missionSelect[1] >= 45 && gManager.missionSelect[1] <= 53)
				PlayerPrefs.SetInt("MissionGroupSelect_02",5);
			if (gManager.missionSelect[1] >= 54 && gManager.missionSelect[1] <= 62)
				PlayerPrefs.SetInt("MissionGroupSelect_02",6);
			if (gManager.missionSelect[1] >= 63 && gManager.missionSelect[1] <= 71)
				PlayerPrefs.SetInt("MissionGroupSelect_02",7);
			if (gManager.missionSelect[1] >= 72 && gManager.missionSelect[1] <= 80)
				PlayerPrefs.SetInt("MissionGroupSelect_02",8);
		}
		
		if (gManager.stageSelect == 2){
			PlayerPrefs.SetInt("MissionSelect_03",gManager.missionSelect[2]);
			
			if (gManager.missionSelect[2] >= 0 && gManager.missionSelect[2] <= 8)
				PlayerPrefs.SetInt("MissionGroupSelect_03",0);
			if (gManager.missionSelect[2] >= 9 && gManager.missionSelect[2] <= 17)
				PlayerPrefs.SetInt("MissionGroupSelect_03",1);
			if (gManager.missionSelect[2] >= 18 && gManager.missionSelect[2] <= 26)
				PlayerPrefs.SetInt("MissionGroupSelect_03",2);
			if (gManager.missionSelect[2] >= 27 && gManager.missionSelect[2] <= 35)
				PlayerPrefs.SetInt("MissionGroupSelect_03",3);
			if (gManager.missionSelect[2] >= 36 && gManager.missionSelect[2] <= 44)
				PlayerPrefs.SetInt("MissionGroupSelect_03",4);
			if (gManager.missionSelect[2] >= 45 && gManager.missionSelect[2] <= 53)
				PlayerPrefs.SetInt("MissionGroupSelect_03",5);
			if (gManager.missionSelect[2] >= 54 && gManager.missionSelect[2] <= 62)
				PlayerPrefs.SetInt("MissionGroupSelect_03",6);
			if (gManager.missionSelect[2] >= 63 && gManager.missionSelect[2] <= 71)
				PlayerPrefs.SetInt("MissionGroupSelect_03",7);
			if (gManager.missionSelect[2] >= 72 && gManager.missionSelect[2] <= 80)
				PlayerPrefs.SetInt("MissionGroupSelect_03",8);
		}
		
		// For stage 3, only indexes 0 to 26 write a group.
		if (gManager.stageSelect == 3){
			PlayerPrefs.SetInt("MissionSelect_04",gManager.missionSelect[3]);
			
			if (gManager.missionSelect[3] >= 0 && gManager.missionSelect[3] <= 8)
				PlayerPrefs.SetInt("MissionGroupSelect_04",0);
			if (gManager.missionSelect[3] >= 9 && gManager.missionSelect[3] <= 17)
				PlayerPrefs.SetInt("MissionGroupSelect_04",1);
			if (gManager.missionSelect[3] >= 18 && gManager.missionSelect[3] <= 26)
				PlayerPrefs.SetInt("MissionGroupSelect_04",2);
		}
	}
	
	/// <summary>
	/// Saves the stageClear entry of the current stage only, using the same _01 to _04 key
	/// suffixes.
	/// </summary>
	public void StageClearSave(){
		if (gManager.stageSelect == 0)
			PlayerPrefs.SetInt("StageClear_01",gManager.stageClear[0]);
		if (gManager.stageSelect == 1)
			PlayerPrefs.SetInt("StageClear_02",gManager.stageClear[1]);
		if (gManager.stageSelect == 2)
			PlayerPrefs.SetInt("StageClear_03",gManager.stageClear[2]);
		if (gManager.stageSelect == 3)
			PlayerPrefs.SetInt("StageClear_04",gManager.stageClear[3]);
	}
}
