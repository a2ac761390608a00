using UnityEngine;

/// <summary>
/// Pause overlay and its buttons. Each button's state is held only in which texture it shows, so
/// comparing `texture` against an array entry is the state test. Stop states: 0 idle, 1 pressed, 2
/// paused, 3 pressed while paused, 4 cleared, 5 pressed while cleared, 6 failed or coming; 6 cannot
/// be pressed.
/// </summary>
[System.Serializable]
public class GMenu : MonoBehaviour {

	private GameObject gameManager;				// gManager를 할당할 GManageObject를 찾는다
	private GManager gManager;

	public Camera GUICamera;					// 스크립트명으로 카메라 명을 참조한다

	public GUITexture stopScreen;				// 정지 화면
	public GUITexture stop;						// 일시정지 버튼
	public Texture2D[] stopButton;				// 0: 일반, 1: Began, 2: 확장, 3: Began, 4: 성공, 5: Began, 6: 실패
	public GameObject stopBox;					// 터치를 인식하기 위한 Cube

	public GUITexture sound;					// 소리
	public Texture2D[] soundButton;				// 0: 일반, 1: Began, 2: 확장, 3: Began
	public GameObject soundBox;					// 터치를 인식하기 위한 Cube

	public GUITexture vibrate;					// 진동
	public Texture2D[] vibrateButton;			// 0: 일반, 1: Began, 2: 확장, 3: Began
	public GameObject vibrateBox;				// 터치를 인식하기 위한 Cube

	public GUITexture menu;						// 메뉴
	public Texture2D[] menuButton;				// 0: 일반, 1: 확장, 2: Began
	public GameObject menuBox;					// 터치를 인식하기 위한 Cube

	public GUITexture reset;					// 리셋
	public Texture2D[] resetButton;				// 0: 일반, 1: 확장, 2: Began
	public GameObject resetBox;					// 터치를 인식하기 위한 Cube

	public GUITexture exit;						// 종료
	public Texture2D[] exitButton;				// 0: 일반, 1: 확장
	public GameObject exitBox;					// 터치를 인식하기 위한 Cube
	public GUITexture thanksGod;				// 스테이지 클리어 후 나타나는 Great
	public GUITexture tryAgain;					// 게임 오버 후 나타나는 TryAgain
	public GUITexture coming;					// 준비중
	public GameObject thanksGodBox;				// 터치를 인식하기 위한 Cube
	public GameObject getStars;
	public GameObject tryAgainBox;				// 터치를 인식하기 위한 Cube
	public GameObject comingBox;				// 터치를 인식하기 위한 Cube

	public GameObject instanceGetStars;

	public virtual void  Awake()
	{
		// Survives level loads, so Start runs once; later levels rely on Update re-enabling the
		// stop button.
		DontDestroyOnLoad(this);		

		gameManager = GameObject.Find("GameManager");				// GameManage 라는 오브젝트를 찾아 gameManager에 할당한다
		// Needs a scene object named "GameManager" with a GManager, or this throws on the first
		// access.
		gManager = (GManager)gameManager.GetComponent("GManager");
		}

	// Use this for initialization
	public virtual void  Start()
	{				
		// Touch cubes start inactive so raycasts cannot hit buttons that are not on screen.
		stopBox.SetActiveRecursively(false);
		soundBox.SetActiveRecursively(false);
		vibrateBox.SetActiveRecursively(false);
		menuBox.SetActiveRecursively(false);
		resetBox.SetActiveRecursively(false);
		exitBox.SetActiveRecursively(false);
		thanksGodBox.SetActiveRecursively(false);
		tryAgainBox.SetActiveRecursively(false);
		comingBox.SetActiveRecursively(false);

		// Only 0 and 1 are handled; any other value leaves the textures as set in the editor.
		if (gManager.soundOnOff == 0)	// 사운드 1차원 배열에서 0(소리On)이면, 
		{
			sound.texture = soundButton[0];
			soundBox.renderer.material.mainTexture = soundButton[0];

			gManager.titleSoundOn = true;		// 타이틀의 사운드를 On
			gManager.bGmOn = true;				// 사운드있는 모든 BGM을 On
		}

		if (gManager.soundOnOff == 1)	// 사운드 1차원 배열에서 1(사운드 Off)이면, 사운드를 Off로 인식
		{
			sound.texture = soundButton[2];
			soundBox.renderer.material.mainTexture = soundButton[2];

			gManager.titleSoundOff = true;		// 타이틀의 사운드를 Off
			gManager.bGmOff = true;				// 사운드있는 모든 BGM을 Off
		}

		if (gManager.vibrateOnOff == 0)	// 진동 1차원 배열에서 0(진동On)이면, 
		{
			vibrate.texture = vibrateButton[0];
			vibrateBox.renderer.material.mainTexture = vibrateButton[0];
		}

		if (gManager.vibrateOnOff == 1)	// 진동 1차원 배열에서 1(진동 Off)이면, 진동을 Off로 인식
		{
			vibrate.texture = vibrateButton[2];
			vibrateBox.renderer.material.mainTexture = vibrateButton[2];
		}
	}
	
	// Update is called once per frame
	public virtual void  Update()
	{
		// A pcOn other than 0 or 1 processes no pointer input, though the phone keys below still
		// work.
		if (gManager.pcOn == 0)						// 일반 모드 일 때
			Pc();									// 인식은 PC방식

		if (gManager.pcOn == 1)						// Mobile 모드 일 때
			Mobile();								// 인식은 Mobile 방식

		PhoneButton();								// 스테이지 진입 후에 스마트폰 버튼별 정지화면 연계 함수

		SoundOnOff();								// 게임 진입 후 내부 사운드/진동 관련의 함수

		if (Application.loadedLevel > 0)			// 0이 Title, 1 이후 Stage에서 활성화
		{
			if (stop.enabled == false)				// 정지버튼이 아까 True
			{										// 이후 정지화면 공통으로 process 구현
				stop.enabled = true;
				stopBox.SetActiveRecursively(true);
			}

			// These three flags are one-shot: each is cleared after the overlay opens, so the
			// overlay and the getStars copy are created once per signal.
			if (gManager.nextStageOpen == true)
			{
				thanksGod.enabled = true;
				thanksGodBox.SetActiveRecursively(true);

				instanceGetStars = (GameObject)Instantiate(getStars);

				// The state is set before StopOn, so ButtonOn and the input checks already see the
				// cleared state.
				stop.texture = stopButton[4];
				stopBox.renderer.material.mainTexture = stopButton[4];
				StopOn();

			    gManager.nextStageOpen = false;
			}

			if (gManager.gameOver == true)
			{
				tryAgain.enabled = true;
				tryAgainBox.SetActiveRecursively(true);

				stop.texture = stopButton[6];
				stopBox.renderer.material.mainTexture = stopButton[6];
				StopOn();

			    gManager.gameOver = false;
			}

			if (gManager.comingStage == true)
			{
				coming.enabled = true;
				comingBox.SetActiveRecursively(true);

				// State 6 blocks the stop button. Reset is forced to index 0 after StopOn, which
				// overrides ButtonOn; ResetBegan needs index 1, so reset does nothing on this
				// screen.
				stop.texture = stopButton[6];
				stopBox.renderer.material.mainTexture = stopButton[6];
				StopOn();

				reset.texture = resetButton[0];
				resetBox.renderer.material.mainTexture = resetButton[0];
			    gManager.comingStage = false;
			}
		}
	}

	/// <summary>
	/// Matches by name, not by reference, so any collider with the same name counts. Only the
	/// nearest collider within 100 units is tested, so a closer one hides the button.
	/// </summary>
	public virtual bool  HitTest(GameObject inObject)
	{
			Ray targetRay;			

			RaycastHit hit;			

			// With two or more touches this falls back to Input.mousePosition, not touch 0.
			if (Input.touchCount == 1)		// 스마트 폰인 경우 광선을 쏘는 방식을 별도로 진행
				targetRay = GUICamera.ScreenPointToRay(Input.GetTouch(0).position); 
			else
				targetRay = GUICamera.ScreenPointToRay (Input.mousePosition);															

			if (Physics.Raycast (targetRay, out hit, 100))
			{
				if (hit.collider.gameObject.name == inObject.name)
				{	
					return true;
				}
				else 
					return false;
			}
			return false;
		}
	
	/// <summary>
	/// Per frame, Began runs before Ended and Canceled runs last. Moving the pointer off a pressed
	/// button reverts its pressed texture, so releasing elsewhere does nothing.
	/// </summary>
	public virtual void  Pc()			// 일반(PC) 일 때 터치인식
	{
		if (stop.enabled == true)
		{
			// In state 6 the stop button ignores input; the overlay can only be left through its
			// own buttons or Escape.
			if (stop.texture != stopButton[6])
			{
				if (Input.GetMouseButtonDown(0) && HitTest(stopBox))
					StopBegan();

				if (Input.GetMouseButtonUp(0) && HitTest(stopBox))
					StopEnded();

				if (!HitTest(stopBox))
					StopCanceled();
			}

			// Overlay buttons react only while the overlay is shown (2, 4, 6), not while stop
			// itself is held (3, 5).
			if (stop.texture == stopButton[2] || stop.texture == stopButton[4] || stop.texture == stopButton[6])
			{
				if (Input.GetMouseButtonDown(0))
				{
					if (HitTest(soundBox))
						SoundBegan();

					if (HitTest(vibrateBox))
						VibrateBegan();
					   
					if (HitTest(menuBox))
						MenuBegan();

					if (HitTest(resetBox))
						ResetBegan();

					if (HitTest(exitBox))
						ExitBegan();					
				}				

				if (Input.GetMouseButtonUp(0))
				{
					if (HitTest(soundBox))
					SoundEnded();

					if (HitTest(vibrateBox))
						VibrateEnded();

					if (HitTest(menuBox))
						MenuEnded();

					if (HitTest(resetBox))
						ResetEnded();

					if (HitTest(exitBox))
						ExitEnded();	
				}

				if (!HitTest(soundBox))	
					SoundCanceled();

				if (!HitTest(vibrateBox))	
					VibrateCanceled();

				if (!HitTest(menuBox))
					MenuCanceled();

				if (!HitTest(resetBox))
					ResetCanceled();

				if (!HitTest(exitBox))
					ExitCanceled();
			} 
		}
	}

	public virtual void  Mobile()		// 스마트폰 일 때 터치 인식
	{
		// Only touch 0's phase is read. Canceled checks run only while a finger is down.
		if (stop.enabled == true)	// 터치를 여러번 할 수 없게 막기 위해 추가
		{
			if (Input.touchCount > 0)				// 이제부터 모바일 환경 터치 Input 스크립트
			{
				if (stop.texture != stopButton[6])
				{
					if (Input.GetTouch(0).phase == TouchPhase.Began && HitTest(stopBox))
						StopBegan();

					if (Input.GetTouch(0).phase == TouchPhase.Ended && HitTest(stopBox))
						StopEnded();

					if (!HitTest(stopBox)) 
						StopCanceled();
				}

				if (stop.texture == stopButton[2] || stop.texture == stopButton[4] || stop.texture == stopButton[6])
				{
					if (Input.GetTouch(0).phase == TouchPhase.Began)
					{
						if (HitTest(soundBox))
							SoundBegan();

						if (HitTest(vibrateBox))
							VibrateBegan();
					   
						if (HitTest(menuBox))
							MenuBegan();

						if (HitTest(resetBox))
							ResetBegan();

						if (HitTest(exitBox))
							ExitBegan();					
					}				

					if (Input.GetTouch(0).phase == TouchPhase.Ended)
					{
						if (HitTest(soundBox))
							SoundEnded();

						if (HitTest(vibrateBox))
							VibrateEnded();

						if (HitTest(menuBox))
							MenuEnded();

						if (HitTest(resetBox))
							ResetEnded();

						if (HitTest(exitBox))
							ExitEnded();	
					}

					if (!HitTest(soundBox))	
						SoundCanceled();

					if (!HitTest(vibrateBox))	
						VibrateCanceled();

					if (!HitTest(menuBox))
						MenuCanceled();

					if (!HitTest(resetBox))
						ResetCanceled();

					if (!HitTest(exitBox))
						ExitCanceled();
				} 
			}
		}
	}

	/// <summary>
	/// Menu toggles only between idle (0) and paused (2); in any other stop state it does nothing.
	/// </summary>
	public virtual void  PhoneButton()	// 스마트폰의 Menu 버튼 또는 Esc 버튼 터치시 기능 부여
	{
		if (Input.GetKeyDown(KeyCode.Menu) && Application.loadedLevel > 0)
		{
			if (stop.texture == stopButton[0])
			{
				if (gManager.soundOnOff == 0)
					gManager.audio.Play();

				stop.texture = stopButton[2];
				stopBox.renderer.material.mainTexture = stopButton[2];
				StopOn();
			}
			
			else if (stop.texture == stopButton[2])
			{
				if (gManager.soundOnOff == 0)
					gManager.audio.Play();

				stop.texture = stopButton[0];			
				stopBox.renderer.material.mainTexture = stopButton[0];
				StopOff();	
			}
		}
		
		// Level 1 quits, levels 2–3 load "Title", levels 4 and up load "Stage", and level 0 only
		// closes the overlay.
		if (Input.GetKeyDown(KeyCode.Escape))		
		{
			if (Application.loadedLevel == 1)
			{
				if (gManager.soundOnOff == 0)
					gManager.audio.Play();

				Application.Quit();
			}
			
			if (Application.loadedLevel >= 2 && Application.loadedLevel <= 3)
			{
				if (gManager.soundOnOff == 0)
					gManager.audio.Play();

				Application.LoadLevel("Title");
			}

			if (Application.loadedLevel >= 4)
			{
				if (gManager.soundOnOff == 0)
					gManager.audio.Play();

				Application.LoadLevel("Stage");
			}

			// LoadLevel finishes after this frame and this object survives it, so StopOff still
			// runs here and the next level starts with timeScale 1.
			if (stop.texture != stopButton[0])
			{
				stop.texture = stopButton[0];
				stopBox.renderer.material.mainTexture = stopButton[0];
				StopOff();
			}
		}
	}

	/// <summary>
	/// Levels 1–3 share this object's BGM. From level 4 the source is disabled, and it is
	/// re-enabled below level 4.
	/// </summary>
	public virtual void  SoundOnOff()		// 사운드 On/Off에 따른 BGM 영향, 메뉴별에 따른 정지화면의 SetActiveRecursively(false + true) 분리
	{
		// The title flags are consumed only in levels 1–3; on level 0 they stay set until such a
		// level loads.
		if (Application.loadedLevel >= 1 && Application.loadedLevel <= 3)	// 타이틀에 진입하고, (타이틀의 BGM
		{
			if (gManager.soundOnOff == 0 && gManager.titleSoundOn == true)	// 타이틀 메뉴에서 사운드의 상태 진입이 on일 때,
			{
				audio.Play();
				gManager.titleSoundOn = false;
			}

			if (gManager.soundOnOff == 1 && gManager.titleSoundOff == true)	// 타이틀 메뉴에서 사운드의 상태 진입이 off일 때,
			{
				audio.Pause();
				gManager.titleSoundOff = false;
			}
		}

		if (Application.loadedLevel >= 4 && audio.enabled == true)
			audio.enabled = false;

		if (Application.loadedLevel < 4 && audio.enabled == false)
		{
			if (gManager.soundOnOff == 0)
				audio.Play();

			audio.enabled = true;
		}
	}

	/// <summary>
	/// In each state method no branch produces a state that a later branch tests, so one call makes
	/// at most one transition; keep that when reordering or adding states.
	/// </summary>
	public virtual void  StopBegan()		// Stop 버튼별 터치 시 모션 변경
	{
		if (stop.texture == stopButton[0])
		{
			stop.texture = stopButton[1];
			stopBox.renderer.material.mainTexture = stopButton[1];
		}
		
		if (stop.texture == stopButton[2])
		{
			stop.texture = stopButton[3];
			stopBox.renderer.material.mainTexture = stopButton[3];
		}
		
		if (stop.texture == stopButton[4])
		{
			stop.texture = stopButton[5];
			stopBox.renderer.material.mainTexture = stopButton[5];
		}		
	}
	
	public virtual void  StopEnded()		// Stop 버튼별 터치 종료 시 모션 변경
	{
		if (stop.texture == stopButton[1])
		{
			if (gManager.soundOnOff == 0)
				gManager.audio.Play();

			stopBox.renderer.material.mainTexture = stopButton[2];
			stop.texture = stopButton[2];			    
			StopOn();
		}

		if (stop.texture == stopButton[3])
		{
			if (gManager.soundOnOff == 0)
				gManager.audio.Play();

			StopOff();	
		}
		
		// The cleared-state release sets nextStart and fov 100 before StopOff unpauses.
		if (stop.texture == stopButton[5])
		{
			if (gManager.soundOnOff == 0)
				gManager.audio.Play();

			gManager.nextStart = true;
			Camera.mainCamera.fov = 100;
			StopOff();
		}
	}
	
	public virtual void  StopCanceled()	// Stop 버튼 드래그 후 터치 Ended 시 진행 안함 (reset, drag 후 touch ended/Cancled)
	{
		if (stop.texture == stopButton[1])
		{
			stop.texture = stopButton[0];
			stopBox.renderer.material.mainTexture = stopButton[0];
		}
		
		if (stop.texture == stopButton[3])
		{
			stop.texture = stopButton[2];
			stopBox.renderer.material.mainTexture = stopButton[2];
		}

		if (stop.texture == stopButton[5])
		{
			stop.texture = stopButton[4];
			stopBox.renderer.material.mainTexture = stopButton[4];
		}
	}

	// Stop 버튼 터치 시 정지화면 On 기능 포함
	public virtual void  StopOn()			// Stop 버튼별 터치 및 터치 Ended 시 정지화면 On
	{
		stopScreen.enabled = true;

		sound.enabled = true;
		soundBox.SetActiveRecursively(true);

		vibrate.enabled = true;
		vibrateBox.SetActiveRecursively(true);

		menu.enabled = true;
		menuBox.SetActiveRecursively(true);

		reset.enabled = true;
		resetBox.SetActiveRecursively(true);

		exit.enabled = true;
		exitBox.SetActiveRecursively(true);
				
		ButtonOn();

		Time.timeScale = 0;							// 타임 스케일 조정
   
		gManager.gameStop = true;					// gManger의 정지화면 bool문 true

		audio.volume = 0.3f;
		gManager.volumeDown = true;
	}

	/// <summary>
	/// Level 1: menu 0 and reset 0, so neither MenuBegan (needs 1) nor ResetBegan (needs 1) reacts.
	/// Levels 2–3: only menu reacts. Level 4 and up: both react.
	/// </summary>
	public virtual void  ButtonOn()		// 포즈를 누른 상태에서 버튼 상태가 화면에 따라 다르게 나타나게 구현
	{
		if (Application.loadedLevel == 1)
		{
			if (menu.texture != menuButton[0])
			{
				menu.texture = menuButton[0];
				menuBox.renderer.material.mainTexture = menuButton[0];
			}
			if (reset.texture != resetButton[0])
			{
				reset.texture = resetButton[0];
				resetBox.renderer.material.mainTexture = resetButton[0];
			}
		}

		if (Application.loadedLevel >= 2 && Application.loadedLevel <= 3)
		{
			if (menu.texture != menuButton[1])
			{
				menu.texture = menuButton[1];
				menuBox.renderer.material.mainTexture = menuButton[1];
			}
			if (reset.texture != resetButton[0])
			{
				reset.texture = resetButton[0];
				resetBox.renderer.material.mainTexture = resetButton[0];
			}
		}

		if (Application.loadedLevel >= 4)
		{
			if (menu.texture != menuButton[1])
			{
				menu.texture = menuButton[1];
				menuBox.renderer.material.mainTexture = menuButton[1];
			}
			if (reset.texture != resetButton[1])
			{
				reset.texture = resetButton[1];
				resetBox.renderer.material.mainTexture = resetButton[1];
			}
		}
	}	
	
	// Stop 버튼 재터치 시 정지화면 Off 기능 포함
	public virtual void  StopOff()			// Stop 버튼별 터치 및 터치 Ended 시 정지화면 Off
	{
		stop.texture = stopButton[0];
		stopBox.renderer.material.mainTexture = stopButton[0];

		stopScreen.enabled = false;

		sound.enabled = false;
		soundBox.SetActiveRecursively(false);

		vibrate.enabled = false;
		vibrateBox.SetActiveRecursively(false);

		menu.enabled = false;
		menuBox.SetActiveRecursively(false);

		reset.enabled = false;
		resetBox.SetActiveRecursively(false);

		exit.enabled = false;
		exitBox.SetActiveRecursively(false);

		Time.timeScale = 1;				// 타임 스케일 조정
		gManager.gameStop = false;		// gManger의 정지화면 bool문 false

		audio.volume = 1;
		gManager.volumeUp = true;

		thanksGod.enabled = false;
		thanksGodBox.SetActiveRecursively(false);
		Destroy(instanceGetStars);

		tryAgain.enabled = false;
		tryAgainBox.SetActiveRecursively(false);

		coming.enabled = false;
		comingBox.SetActiveRecursively(false);
	}

	public virtual void  SoundBegan()		// Sound 버튼별 터치 시 모션 변경
	{
		if (sound.texture == soundButton[0])
		{
			sound.texture = soundButton[1];
			soundBox.renderer.material.mainTexture = soundButton[1];
		}
		
		if (sound.texture == soundButton[2])
		{
			sound.texture = soundButton[3];
			soundBox.renderer.material.mainTexture = soundButton[3];
		}
	}
	
	/// <summary>
	/// Texture 1 means pressed while on, so releasing turns sound off; texture 3 turns it on. The
	/// PlayerPrefs value is 1 for off and 0 for on.
	/// </summary>
	public virtual void  SoundEnded()		// Sound 버튼별 터치 종료 시 모션 변경
	{
		if (sound.texture == soundButton[1])
		{
			sound.texture = soundButton[2];
			soundBox.renderer.material.mainTexture = soundButton[2];

			gManager.soundOnOff = 1;
			gManager.titleSoundOff = true;	// 다시 타이틀로 돌아가도록.. 타이틀 잔류하게끔
			gManager.bGmOff = true;

			PlayerPrefs.SetInt("SoundOnOff",1);
		}

		if (sound.texture == soundButton[3])
		{
			sound.texture = soundButton[0];
			soundBox.renderer.material.mainTexture = soundButton[0];

			// Played without the soundOnOff check because sound is being switched on here.
			gManager.audio.Play();			// 사운드 종료될 때라도 효과음 Ended 출력
			gManager.soundOnOff = 0;
			gManager.titleSoundOn = true;	// 다시 타이틀로 돌아가도록.. 타이틀 잔류하게끔
			gManager.bGmOn = true;

			PlayerPrefs.SetInt("SoundOnOff",0);
		}
	}
	
	public virtual void  SoundCanceled()	// Sound 버튼 드래그 후 터치 Ended 시 진행 안함 (reset, drag 후 touch ended/Cancled)
	{
		if (sound.texture == soundButton[1])
		{
			sound.texture = soundButton[0];
			soundBox.renderer.material.mainTexture = soundButton[0];
		}
		
		if (sound.texture == soundButton[3])
		{
			sound.texture = soundButton[2];
			soundBox.renderer.material.mainTexture = soundButton[2];
		}
	}	
	
	public virtual void  VibrateBegan()	// Vibrate 버튼 터치시 모션 변경
	{
		if (vibrate.texture == vibrateButton[0])
		{
			vibrate.texture = vibrateButton[1];
			vibrateBox.renderer.material.mainTexture = vibrateButton[1];
		}
		
		if (vibrate.texture == vibrateButton[2])
		{
			vibrate.texture = vibrateButton[3];
			vibrateBox.renderer.material.mainTexture = vibrateButton[3];
		}
	}
	
	/// <summary>
	/// Only stores the setting and plays the click; nothing here vibrates.
	/// </summary>
	public virtual void  VibrateEnded()	// Vibrate 버튼별 터치 종료 시 모션 변경 + 진동 Off 구현
	{
		if (vibrate.texture == vibrateButton[1])
		{
			vibrate.texture = vibrateButton[2];
			vibrateBox.renderer.material.mainTexture = vibrateButton[2];
			
			if (gManager.soundOnOff == 0)
			gManager.audio.Play();
			gManager.vibrateOnOff = 1;

			PlayerPrefs.SetInt("VibrateOnOff",1);
		}

		if (vibrate.texture == vibrateButton[3])
		{
			vibrate.texture = vibrateButton[0];
			vibrateBox.renderer.material.mainTexture = vibrateButton[0];

			if (gManager.soundOnOff == 0)	// 소리가 On 상태일 때, 해당 클립 재생
			gManager.audio.Play();			// gManager의 기능을 차용하기 때문에 audio.Play 대신 gManager.audio.Play()
			gManager.vibrateOnOff = 0;

			PlayerPrefs.SetInt("VibrateOnOff",0);
		}
	}
	
	public virtual void  VibrateCanceled()	// Vibrate 버튼 드래그 후 터치 Ended 시 진행 안함 (reset, drag 후 touch ended/Cancled)
	{
		if (vibrate.texture == vibrateButton[1])
		{
			vibrate.texture = vibrateButton[0];
			vibrateBox.renderer.material.mainTexture = vibrateButton[0];
		}
		
		if (vibrate.texture == vibrateButton[3])
		{
			vibrate.texture = vibrateButton[2];
			vibrateBox.renderer.material.mainTexture = vibrateButton[2];
		}
	}

	public virtual void  MenuBegan()		// Menu 버튼 터치 시 모션 변경
	{
		if (menu.texture == menuButton[1])
		{
			menu.texture = menuButton[2];
			menuBox.renderer.material.mainTexture = menuButton[2];
		}
	}

	public virtual void  MenuEnded()		// Menu 버튼별 터치 종료 시 모션 변경
	{
		if (menu.texture == menuButton[2])
		{
			if (gManager.soundOnOff == 0)
			gManager.audio.Play();

			// Levels 2–3 return to level index 1; levels 4 and up load "Stage".
			if (Application.loadedLevel >= 2 && Application.loadedLevel <= 3)
				Application.LoadLevel(1);
			
			if (Application.loadedLevel >= 4)
                Application.LoadLevel("Stage");

			menu.texture = menuButton[1];
			menuBox.renderer.material.mainTexture = menuButton[1];

			// Runs in the same frame as the LoadLevel call, so the loaded level is not left at
			// timeScale 0.
			StopOff();
		}
	}

	public virtual void  MenuCanceled()	// Menu 버튼 드래그 후 터치 Ended 시 진행 안함 (reset, drag 후 touch ended/Cancled)
	{
		if (menu.texture == menuButton[2])
		{
			menu.texture = menuButton[1];
			menuBox.renderer.material.mainTexture = menuButton[1];
		}
	}	

	public virtual void  ResetBegan()		// Reset 버튼 터치 시 모션 변경
	{
		if (reset.texture == resetButton[1])
		{
			reset.texture = resetButton[2];
			resetBox.renderer.material.mainTexture = resetButton[2];
		}
	}
	
	public virtual void  ResetEnded()		// Reset 버튼별 터치 종료 시 모션 변경
	{
		if (reset.texture == resetButton[2])
		{
			if (gManager.soundOnOff == 0)
				gManager.audio.Play();

			// The reload completes after this frame; StopOff below restores timeScale first.
			Application.LoadLevel(Application.loadedLevel);

			reset.texture = resetButton[1];
			resetBox.renderer.material.mainTexture = resetButton[1];

			StopOff();
		}
	}
	
	public virtual void  ResetCanceled()	// Reset 버튼 드래그 후 터치 Ended 시 진행 안함 (reset, drag 후 touch ended/Cancled)
	{
		if (reset.texture == resetButton[2])
		{
			reset.texture = resetButton[1];
			resetBox.renderer.material.mainTexture = resetButton[1];
		}		
	}
	
	public virtual void  ExitBegan()		// Exit 버튼 터치 시 모션 변경
	{
		if (exit.texture == exitButton[0])
		{
			exit.texture = exitButton[1];
			exitBox.renderer.material.mainTexture = exitButton[1];
		}
	}
	
	public virtual void  ExitEnded()		// Exit 버튼 터치 종료 시 모션 변경
	{
		if (exit.texture == exitButton[1])
		{
			if (gManager.soundOnOff == 0)
			gManager.audio.Play();
			
			// There is no StopOff here; Application.Quit has no effect in the editor.
			Application.Quit();
		}
	}
	
	public virtual void  ExitCanceled()	// Exit 버튼 드래그 후 터치 Ended 시 진행 안함 (reset, drag 후 touch ended/Cancled)
	{
		if (exit.texture == exitButton[1])
		{
			exit.texture = exitButton[0];
			exitBox.renderer.material.mainTexture = exitButton[0];
		}
	}
}
