/*
 * Drives the scene camera for the current mission, reading and clearing flags on the GManager
 * component of the object named "GameManager". Awake rewinds and plays one of three animation
 * clips, chosen by looking up the current mission index in cameraMode. Each frame, while
 * nextCameraMove is set, CameraMove advances a one-second linear tween of position and rotation
 * for missions 12 and 24. CameraMoveOff then snaps to the end pose and clears the flag. A pending
 * nextCamera request is handled only once no tween is running.
 */
using UnityEngine;

public class GameCamera : MonoBehaviour {
	private GameObject gameManager;
	private GManager gManager;
	
	public GameObject cameraAxis;
	
	/// <summary>
	/// Indexed by the mission number; a value of 1, 2 or 3 plays clip Mode01, Mode02 or Mode03, and
	/// any other value plays no clip.
	/// </summary>
	public int[] cameraMode;
	
	/// <summary>
	/// Seconds elapsed in the running tween, used directly as the interpolation factor;
	/// CameraMoveOff resets it to 0.
	/// </summary>
	public float move;
	public float moveTotal;
	
	/// <summary>
	/// Current tween pose, written to the transform on every tween frame and kept between frames.
	/// </summary>
	public float moveX;
	public float moveY;
	public float moveZ;
	
	public float moveRX;
	public float moveRY;
	public float moveRZ;
	
	public void Awake(){
		gameManager = GameObject.Find("GameManager");
		gManager = gameManager.GetComponent<GManager>();
		CameraSetting();
		gameObject.animation.Rewind();
		PlayAnimation();
	}
	
	public void Update(){
		// The tween is checked first, and the second test requires nextCameraMove to be false, so
		// a nextCamera request waits until the tween has finished.
		if (gManager.nextCameraMove == true){
			CameraMove();
		}
		if (gManager.nextCamera == true && gManager.nextCameraMove != true){
			CameraSetting();
			gManager.nextCamera = false;
		}
	}
	
	public void PlayAnimation(){
		// InGame.NextStage sends a PlayAnimation message to its CameraAnimation object after a
		// rewind; the field of view and axis rotation are reset here so each clip starts from the
		// same base.
		Camera.mainCamera.fov = 75;
		cameraAxis.transform.localEulerAngles = new Vector3(0,0,0);
		if (cameraMode[gManager.missionSelect[gManager.stageSelect]] == 1){
			gameObject.animation.Play("Mode01"); 
		}	
		else if (cameraMode[gManager.missionSelect[gManager.stageSelect]] == 2){
			gameObject.animation.Play("Mode02"); 
		}
		else if (cameraMode[gManager.missionSelect[gManager.stageSelect]] == 3){
			gameObject.animation.Play("Mode03"); 
		}
	}
	
	public void CameraSetting(){
		if (gManager.stageSelect == 0){
		}
		
		if (gManager.stageSelect == 1){
			if (gManager.missionSelect[1] >= 0 && gManager.missionSelect[1] <= 11){
			
			}
			if (gManager.missionSelect[1] >= 12 && gManager.missionSelect[1] <= 23){
				
			}
			if (gManager.missionSelect[1] >= 24 && gManager.missionSelect[1] <= 37){
				
			}
			if (gManager.missionSelect[1] >= 38 && gManager.missionSelect[1] <= 51){
				
			}
			if (gManager.missionSelect[1] >= 52 && gManager.missionSelect[1] <= 66){
				
			}
			if (gManager.missionSelect[1] >= 67 && gManager.missionSelect[1] <= 75){
				
			}
			if (gManager.missionSelect[1] >= 76 && gManager.missionSelect[1] <= 87){
				
			}
			if (gManager.missionSelect[1] >= 88 && gManager.missionSelect[1] <= 99){
				
			}
			if (gManager.missionSelect[1] >= 100 && gManager.missionSelect[1] <= 111){
				
			}
		}
		
		if (gManager.stageSelect == 2){
			if (gManager.missionSelect[2] >= 0 && gManager.missionSelect[2] <= 11){
			
			}
			if (gManager.missionSelect[2] >= 12 && gManager.missionSelect[2] <= 23){
				
			}
			if (gManager.missionSelect[2] >= 24 && gManager.missionSelect[2] <= 37){
				
			}
			if (gManager.missionSelect[2] >= 38 && gManager.missionSelect[2] <= 51){
				
			}
			if (gManager.missionSelect[2] >= 52 && gManager.missionSelect[2] <= 66){
				
			}
			if (gManager.missionSelect[2] >= 67 && gManager.missionSelect[2] <= 75){
				
			}
			if (gManager.missionSelect[2] >= 76 && gManager.missionSelect[2] <= 87){
				
			}
			if (gManager.missionSelect[2] >= 88 && gManager.missionSelect[2] <= 99){
				
			}
			if (gManager.missionSelect[2] >= 100 && gManager.missionSelect[2] <= 111){
				
			}
		}
		
		if (gManager.stageSelect == 3){
			if (gManager.missionSelect[3] >= 0 && gManager.missionSelect[3] <= 11){
			
			}
			if (gManager.missionSelect[3] >= 12 && gManager.missionSelect[3] <= 23){
				
			}
			if (gManager.missionSelect[3] >= 24 && gManager.missionSelect[3] <= 37){
				
			}
			if (gManager.missionSelect[3] >= 38 && gManager.missionSelect[3] <= 51){
				
			}
			if (gManager.missionSelect[3] >= 52 && gManager.missionSelect[3] <= 66){
				
			}
			if (gManager.missionSelect[3] >= 67 && gManager.missionSelect[3] <= 75){
				
			}
			if (gManager.missionSelect[3] >= 76 && gManager.missionSelect[3] <= 87){
				
			}
			if (gManager.missionSelect[3] >= 88 && gManager.missionSelect[3] <= 99){
				
			}
			if (gManager.missionSelect[3] >= 100 && gManager.missionSelect[3] <= 111){
				
			}
		}
	}
	
	public void CameraMove(){
		
		// move grows by frame time, so each tween lasts about one second regardless of frame rate.
		move += Time.deltaTime;
		
		if (gManager.missionSelect[gManager.stageSelect] == 12){
			if (move <= 1){
				// At move = 0.5 this gives position (1, 7.25, -9.5) and rotation (-1, -5, 0); at
				// move = 1 it reaches (2, 8, -10.5) and (-2, -10, 0), which is the pose
				// CameraMoveOff sets for mission 12 and the start pose of the mission 24 tween.
				moveX = 0+2*move;
				moveY = 6.5f+1.5f*move;
				moveZ = -8.5f+-2*move;
				
				moveRX = 0+-2*move;
				moveRY = 0+-10*move;
				moveRZ = 0+0*move;
				}
			// At exactly move = 1 both branches run, and the snap in CameraMoveOff is the one that
			// ends up on the transform.
			if (move >= 1){
				CameraMoveOff();
			}
		}
		
		if (gManager.missionSelect[gManager.stageSelect] == 24){
			if (move <= 1){
				// At move = 1 this reaches (-0.75, 8.25, -12.25) with rotation (0, 5, 0), matching
				// the final pose CameraMoveOff sets for mission 24.
				moveX = 2+-2.75f*move;
				moveY = 8+0.25f*move;
				moveZ = -10.5f+-1.75f*move;
				
				
				moveRX = -2+2*move;
				moveRY = -10+15*move;
				moveRZ = 0+0*move;
				}
			if (move >= 1){
				CameraMoveOff();
			}
		}
		
		// When neither mission branch matched, the fields keep their last values and are reapplied
		// unchanged.
		transform.position = new Vector3(moveX,moveY,moveZ);
		transform.eulerAngles = new Vector3(moveRX,moveRY,moveRZ);
	}
	
	public void CameraMoveOff(){
		
		if (gManager.missionSelect[gManager.stageSelect] == 12){
			moveX = 2;
			moveY = 8;
			moveZ = -10.5f;
			
			moveRX = -2;
			moveRY = -10;
			moveRZ = 0;
		}
		if (gManager.missionSelect[gManager.stageSelect] == 24){
			moveX = -0.75f;
			moveY = 8.25f;
			moveZ = -12.25f;
			
			moveRX = 0 ;
			moveRY = 5;
			moveRZ = 0;
		}
		transform.position = new Vector3(moveX,moveY,moveZ);
		transform.eulerAngles = new Vector3(moveRX,moveRY,moveRZ);
		// Resetting move lets the next tween start from 0, and clearing the flag stops CameraMove
		// and lets Update handle a pending nextCamera.
		move = 0;
		gManager.nextCameraMove = false;
	}
}
