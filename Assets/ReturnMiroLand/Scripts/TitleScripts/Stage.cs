/*
 * Runs the stage-select screen for the world in GManager.stageSelect. Awake picks that world's
 * textures and clear data and locks every button. Start shows the saved mission group and unlocks
 * buttons up to the world's clear count. Each frame, mouse or touch input then drives the group
 * arrows and stage buttons. A button's current texture is its press state: Began swaps in the
 * pressed texture, Ended acts only if that texture is still there, and Canceled swaps it back.
 * World 3 uses the bonus arrays and scene 7; worlds 0 to 2 load scenes 4 to 6.
 */
using UnityEngine;

[System.Serializable]
public class Stage : MonoBehaviour
{
	private GameObject gameManager;//私の役職者
	private GManager gManager;//私の役
	/// <summary>
	/// Loop index over stage buttons, reused by Awake and DirectionButton.
	/// </summary>
	private int ts; //ステージナンバー選択
	/// <summary>
	/// Clear data for the selected world. Each entry indexes stageButton, and only values 0 to 3
	/// let a button react, since the press handlers test just those four textures.
	/// </summary>
	private int[] sc;	//ステージクリア選択配列選択
	/// <summary>
	/// Mission group shown at start, read from GManager.missionGroupSelect for this world.
	/// </summary>
	private int mgs;	//ミッショングループセレクト
	private int ms;//ミッションセレクト
	/// <summary>
	/// Index of the stage button being checked in Pc or Mobile. StageBegan, StageEnded and
	/// StageCanceled read it to know which button to change, so it must be set before they are
	/// called.
	/// </summary>
	private int sb;	//各ボタン	ボタンを押しつつ画面外に移動にしてキャンセルした場合、ボタンを押したまま移動して他のオブジェクトに触れた場合に使用
	/// <summary>
	/// Mission group index used by the scanning loops.
	/// </summary>
	private int st;	//各ステージ
	/// <summary>
	/// Texture index 0 to 3 tried against a button's current texture.
	/// </summary>
	private int sbc; //ステージボタンカラー

	public GUITexture left;	//ミッショングループ変更左ボタンの設定
	public Texture2D[] leftButton;	//左ボタンテクスチャ（[0]通常状態　[1]押した状態）
	public GUITexture right;	//ミッショングループ変更右ボタンの設定
	public Texture2D[] rightButton;	//右ボタンテクスチャ（[0]通常状態　[1]押した状態）
	public GameObject[] stage;	//表示させるMissionGroup
	public GameObject[] bonusStage;	//表示させるMissionGroup(bonusステージ)
	/// <summary>
	/// Regular worlds use 112 buttons (0 to 111), split across nine groups by DirectionButton.
	/// </summary>
	public GUITexture[] stageLevel;	//ステージレベルボタンの設定
	/// <summary>
	/// The bonus world uses 38 buttons (0 to 37) in three groups.
	/// </summary>
	public GUITexture[] bonusStageLevel;	//ステージレベルボタンの設定(bonusステージ)
	public GUITexture stageBackground;	//各ステージの背景
	public Texture2D[] backgroundTexture;	//各ステージの背景テクスチャ（[0]〜[3]）
	public Texture2D[] stageButton_01;//各背景テクスチャの配列（１つ目の世界ver）
	public Texture2D[] stageButton_02;//各背景テクスチャの配列（２つ目の世界ver）
	public Texture2D[] stageButton_03;//各背景テクスチャの配列（３つ目の世界ver）
	public Texture2D[] stageButton_04;//各背景テクスチャの配列（４つ目の世界ver）
	/// <summary>
	/// Indexed by world, giving that world's locked texture.
	/// </summary>
	public Texture2D[] stageButtonLock;//各背景テクスチャの配列（載せ替え用）
	/// <summary>
	/// Awake sets this to the selected world's stageButton_ array; stageButtonOn must hold the
	/// pressed version at the same index.
	/// </summary>
	public Texture2D[] stageButton;//各背景テクスチャの配列（載せ替え用）
	public Texture2D[] stageButtonOn;//各背景テクスチャの配列（載せ替え用）
	
	void Awake()
	{
		gameManager = GameObject.Find("GameManager");
		gManager = (GManager)gameManager.GetComponent("GManager");//関数を使うための宣言

		// stageSelect is the world index 0 to 3, used here and below to index per-world arrays.
		stageBackground.texture = backgroundTexture[gManager.stageSelect];//ステージ背景種類決定
		//載せ替え設定
		if(gManager.stageSelect == 0)
		{
			stageButton = stageButton_01;
			sc = gManager.clearClass_01;
			mgs = gManager.missionGroupSelect[0];
		}
		if(gManager.stageSelect == 1)
		{
			stageButton = stageButton_02;
			sc = gManager.clearClass_02;
			mgs = gManager.missionGroupSelect[1];
		}
		if(gManager.stageSelect == 2)
		{
			stageButton = stageButton_03;
			sc = gManager.clearClass_03;
			mgs = gManager.missionGroupSelect[2];
		}
		if(gManager.stageSelect == 3)
		{
			stageButton = stageButton_04;
			sc = gManager.clearClass_04;
			mgs = gManager.missionGroupSelect[3];
		}
		
		//ステージレベルに各背景をセット
		if(gManager.stageSelect != 3)
		{
			ts = 0;
			// Every regular button starts locked; Start then unlocks the cleared ones.
			for(;ts <= 111;ts ++) stageLevel[ts].texture = stageButtonLock[gManager.stageSelect];	//ボタン初期化
		}
		if(gManager.stageSelect == 3)
		{
			ts = 0;
			for(;ts <= 37;ts ++) bonusStageLevel[ts].texture = stageButtonLock[gManager.stageSelect];	//ボタン初期化
		}
	}
	
	void Start()
	{
		if(gManager.stageSelect != 3)
		{
			stage[mgs].SetActiveRecursively(true);	//ミッショングループ選択
	
			sb = 0;
			// Buttons 0 through stageClear inclusive get their clear texture. For example,
			// stageClear 5 unlocks buttons 0 to 5, and the rest stay locked.
			for(;sb <= gManager.stageClear[gManager.stageSelect];sb ++) stageLevel[sb].texture = stageButton[sc[sb]];//ステージボタンの表示
		
			DirectionButton();	//各ミッショングループに応じてステージボタンの表示／非表示
		}
		
		if(gManager.stageSelect == 3)
		{
			bonusStage[mgs].SetActiveRecursively(true);	//ミッショングループ選択
	
			sb = 0;
			for(;sb <= gManager.stageClear[gManager.stageSelect];sb ++) bonusStageLevel[sb].texture = stageButton[sc[sb]];//ステージボタンの表示
		
			DirectionButton_B();	//各ミッショングループに応じてステージボタンの表示／非表示
		}
	}
	
	void Update()
	{
		// pcOn 0 selects mouse input and 1 selects touch; any other value handles no input.
		if(gManager.pcOn == 0) Pc();	//PCに応じてタッチ操作／マウス操作で変更
		if(gManager.pcOn == 1) Mobile();
	}

	public void Pc()	//マウスオーバー
	{
		// While gameStop is true, no button responds.
		if(gManager.gameStop == false)	//ボタン登録
		{
		//ミッショングループ変更ボタン
			if(left.enabled == true)
			{
				if(Input.GetMouseButtonDown(0) && left.HitTest(Input.mousePosition)) LeftButtonBegan();	//ボタンをタップ開始
				if(Input.GetMouseButtonUp(0) && left.HitTest(Input.mousePosition)) LeftButtonEnded();	//ボタンをタップ終了
				// Moving off a pressed button reverts its texture, so a later release there does
				// nothing.
				if(!left.HitTest(Input.mousePosition)) LeftButtonCanceled();	//ボタンタッチ移動でボタンを範囲外で離すとキャンセル
			}
			
			if(right.enabled == true)
			{
				if(Input.GetMouseButtonDown(0) && right.HitTest(Input.mousePosition)) RightButtonBegan();	//ボタンをタップ開始
				if(Input.GetMouseButtonUp(0) && right.HitTest(Input.mousePosition)) RightButtonEnded();	//ボタンをタップ終了
				if(!right.HitTest(Input.mousePosition)) RightButtonCanceled();	//ボタンタッチ移動でボタンを範囲外で離すとキャンセル
			}
			
			sb = 0;
			// Only unlocked buttons (up to stageClear) are checked, and the enabled test narrows
			// this to the shown group. sb is advanced here so the handlers act on the current
			// button.
			while(sb <= gManager.stageClear[gManager.stageSelect])//ステージボタン
			{
				if(gManager.stageSelect != 3 && stageLevel[sb].enabled == true)
				{
					if(Input.GetMouseButtonDown(0) && stageLevel[sb].HitTest(Input.mousePosition)) StageBegan();	//ボタンをタップ開始
					if(Input.GetMouseButtonUp(0) && stageLevel[sb].HitTest(Input.mousePosition)) StageEnded();	//ボタンをタップ終了
					if(!stageLevel[sb].HitTest(Input.mousePosition)) StageCanceled();	//ボタンタッチ移動でボタンを範囲外で離すとキャンセル
				}
				
				if(gManager.stageSelect == 3 && bonusStageLevel[sb].enabled == true)
				{
					if(Input.GetMouseButtonDown(0) && bonusStageLevel[sb].HitTest(Input.mousePosition)) StageBegan();	//ボタンをタップ開始
					if(Input.GetMouseButtonUp(0) && bonusStageLevel[sb].HitTest(Input.mousePosition)) StageEnded();	//ボタンをタップ終了
					if(!bonusStageLevel[sb].HitTest(Input.mousePosition)) StageCanceled();	//ボタンタッチ移動でボタンを範囲外で離すとキャンセル
				}
				
				sb ++;
			}
		}
	}
	
	public void Mobile()	//タップ
	{
		if(gManager.gameStop == false)	//ボタン登録
		{
		
		//ミッショングループ変更ボタン
			if(left.enabled == true && Input.touchCount > 0)
			{
				if(Input.GetTouch(0).phase == TouchPhase.Began) if(left.HitTest(Input.GetTouch(0).position)) LeftButtonBegan();	//ボタンをタップ開始
				if(Input.GetTouch(0).phase == TouchPhase.Ended) if(left.HitTest(Input.GetTouch(0).position)) LeftButtonEnded();	//ボタンをタップ終了
				if(!left.HitTest(Input.GetTouch(0).position)) LeftButtonCanceled();	//ボタンタッチ移動でボタンを範囲外で離すとキャンセル
			}
			
			if(right.enabled == true && Input.touchCount > 0)
			{
				if(Input.GetTouch(0).phase == TouchPhase.Began) if(right.HitTest(Input.GetTouch(0).position)) RightButtonBegan();	//ボタンをタップ開始
				if(Input.GetTouch(0).phase == TouchPhase.Ended) if(right.HitTest(Input.GetTouch(0).position)) RightButtonEnded();	//ボタンをタップ終了
				if(!right.HitTest(Input.GetTouch(0).position)) RightButtonCanceled();	//ボタンタッチ移動でボタンを範囲外で離すとキャンセル
			}
			
			sb = 0;
			while(sb <= gManager.stageClear[gManager.stageSelect])//ステージボタン
			{
				if(gManager.stageSelect != 3 && stageLevel[sb].enabled == true && Input.touchCount > 0)
				{
					if(Input.GetTouch(0).phase == TouchPhase.Began) if(stageLevel[sb].HitTest(Input.GetTouch(0).position)) StageBegan();	//ボタンをタップ開始
					if(Input.GetTouch(0).phase == TouchPhase.Ended) if(stageLevel[sb].HitTest(Input.GetTouch(0).position)) StageEnded();	//ボタンをタップ終了
					if(!stageLevel[sb].HitTest(Input.GetTouch(0).position)) StageCanceled();	//ボタンタッチ移動でボタンを範囲外で離すとキャンセル
				}
				
				if(gManager.stageSelect == 3 && bonusStageLevel[sb].enabled == true && Input.touchCount > 0)
				{
					if(Input.GetTouch(0).phase == TouchPhase.Began) if(bonusStageLevel[sb].HitTest(Input.GetTouch(0).position)) StageBegan();	//ボタンをタップ開始
					if(Input.GetTouch(0).phase == TouchPhase.Ended) if(bonusStageLevel[sb].HitTest(Input.GetTouch(0).position)) StageEnded();	//ボタンをタップ終了
					if(!bonusStageLevel[sb].HitTest(Input.GetTouch(0).position)) StageCanceled();	//ボタンタッチ移動でボタンを範囲外で離すとキャンセル
				}
				
				sb ++;
			}
		}
	}
	
	//各ミッショングループに応じてステージボタンの表示／非表示
	public void DirectionButton()
	{
		st = 0;
		for(;st <= 8;st ++)
		{
			// Only the active group decides visibility. All 112 buttons are revisited so those
			// outside its range are disabled.
			if(stage[st].active == true)
			{
				ts = 0;
				while(ts <= 111)
				{
					if(st == 0)
					{
						left.enabled = false;
						// Group sizes vary: group 4 spans 52 to 66 (15 buttons), group 5 spans 67
						// to 75 (9 buttons).
						if(ts >= 0 && ts <= 11) stageLevel[ts].enabled = true;
						else stageLevel[ts].enabled = false;						
					}
					if(st == 1)
					{	
						left.enabled = true;
						right.enabled = true;
						if(ts >= 12 && ts <= 23) stageLevel[ts].enabled = true;
						else stageLevel[ts].enabled = false;
					}
					if(st == 2)
					{
						left.enabled = true;
						right.enabled = true;
						if(ts >= 24 && ts <= 37) stageLevel[ts].enabled = true;
						else stageLevel[ts].enabled = false;
					}
					if(st == 3)
					{
						left.enabled = true;
						right.enabled = true;
						if(ts >= 38 && ts <= 51) stageLevel[ts].enabled = true;
						else stageLevel[ts].enabled = false;
					}
					if(st == 4)
					{
						left.enabled = true;
						right.enabled = true;
						if(ts >= 52 && ts <= 66) stageLevel[ts].enabled = true;
						else stageLevel[ts].enabled = false;
					}
					if(st == 5)
					{
						left.enabled = true;
						right.enabled = true;
						if(ts >= 67 && ts <= 75) stageLevel[ts].enabled = true;
						else stageLevel[ts].enabled = false;
					}
					if(st == 6)
					{
						left.enabled = true;
						right.enabled = true;
						if(ts >= 76 && ts <= 87) stageLevel[ts].enabled = true;
						else stageLevel[ts].enabled = false;
					}
					if(st == 7)
					{
						left.enabled = true;
						right.enabled = true;
						if(ts >= 88 && ts <= 99) stageLevel[ts].enabled = true;
						else stageLevel[ts].enabled = false;
					}
					// The last group covers buttons 100 to 111 and hides the right arrow, as group
					// 0 hides the left.
					if(stage[8].active == true)
					{
						right.enabled = false;
						if(ts >= 100 && ts <= 111) stageLevel[ts].enabled = true;
						else stageLevel[ts].enabled = false;
					}
					ts ++;
				}
			}
		}
	}
	
	//各ミッショングループに応じてステージボタンの表示／非表示（bonusステージ）
	public void DirectionButton_B()
	{
		st = 0;
		for(;st <= 2;st ++)
		{
			if(bonusStage[st].active == true)
			{
				ts = 0;
				while(ts <= 37)
				{
					// Bonus groups cover 0 to 11, 12 to 25 and 26 to 37; the first hides the left
					// arrow and the last hides the right.
					if(st == 0)
					{
						left.enabled = false;
						if(ts >= 0 && ts <= 11) bonusStageLevel[ts].enabled = true;
						else bonusStageLevel[ts].enabled = false;						
					}
					if(st == 1)
					{	
						left.enabled = true;
						right.enabled = true;
						if(ts >= 12 && ts <= 25) bonusStageLevel[ts].enabled = true;
						else bonusStageLevel[ts].enabled = false;
					}
					if(st == 2)
					{
						right.enabled = false;
						if(ts >= 26 && ts <= 37) bonusStageLevel[ts].enabled = true;
						else bonusStageLevel[ts].enabled = false;
					}

					ts ++;
				}
			}
		}
	}
	
	//ミッショングループ変更ボタン
	public void LeftButtonBegan()
	{
		// Only the normal texture changes to pressed, so repeated Began events leave it pressed.
		if(left.texture == leftButton[0]) left.texture = leftButton[1];
	}
	
	public void LeftButtonEnded()
	{
		// Acts only if the press started on this arrow, which the pressed texture shows.
		if(left.texture == leftButton[1])
		{
			if(gManager.soundOnOff == 0) gManager.audio.Play();
			
			if(gManager.stageSelect != 3)
			{
				st = 8;
				// Scans down from the last group and stops at 1, since group 0 has nothing to its
				// left. For example, with group 3 active it hides 3, shows 2 and stores 2.
				for(;st >= 1;st --)
				{
					if(stage[st].active == true)
					{
						stage[st].SetActiveRecursively(false);
						stage[st-1].SetActiveRecursively(true);
						gManager.missionGroupSelect[gManager.stageSelect] = st-1;
						// Writes the new group for this world to PlayerPrefs.
						MissionGroupSelectSave();
						break;
					}
				}
				// Restores the normal arrow texture and re-applies button visibility for the new
				// group.
				left.texture = leftButton[0];
				DirectionButton();	//各ミッショングループに応じてステージボタンの表示／非表示
			}
			
			if(gManager.stageSelect == 3)
			{
				st = 2;
				for(;st >= 1;st --)
				{
					if(bonusStage[st].active == true)
					{
						bonusStage[st].SetActiveRecursively(false);
						bonusStage[st-1].SetActiveRecursively(true);
						gManager.missionGroupSelect[gManager.stageSelect] = st-1;
						MissionGroupSelectSave();
						break;
					}
				}
				left.texture = leftButton[0];
				DirectionButton_B();	//各ミッショングループに応じてステージボタンの表示／非表示
			}
		}
	}
	
	//マウスオーバーでボタンを押しつつ画面外に移動にしてキャンセルした場合
	public void LeftButtonCanceled()
	{
		if(left.texture == leftButton[1]) left.texture = leftButton[0];
	}
	
	public void RightButtonBegan()
	{
		if(right.texture == rightButton[0]) right.texture = rightButton[1];
	}
	
	public void RightButtonEnded()
	{
		if(right.texture == rightButton[1])
		{
			if(gManager.soundOnOff == 0) gManager.audio.Play();
			
			if(gManager.stageSelect != 3)
			{
				st = 0;
				// Scans up to 7, the last group with one to its right; with group 5 active it
				// moves to 6.
				for(;st <= 7;st ++)
				{
					if(stage[st].active == true)
					{
						stage[st].SetActiveRecursively(false);
						stage[st+1].SetActiveRecursively(true);
						gManager.missionGroupSelect[gManager.stageSelect] = st+1;
						MissionGroupSelectSave();
						break;
					}
				}
				right.texture = rightButton[0];
				DirectionButton();	//各ミッショングループに応じてステージボタンの表示／非表示
			}
			
			if(gManager.stageSelect == 3)
			{
				st = 0;
				for(;st <= 1;st ++)
				{
					if(bonusStage[st].active == true)
					{
						bonusStage[st].SetActiveRecursively(false);
						bonusStage[st+1].SetActiveRecursively(true);
						gManager.missionGroupSelect[gManager.stageSelect] = st+1;
						MissionGroupSelectSave();
						break;
					}
				}
				right.texture = rightButton[0];
				DirectionButton_B();	//各ミッショングループに応じてステージボタンの表示／非表示
			}
		}
	}
	
	//マウスオーバーでボタンを押しつつ画面外に移動にしてキャンセルした場合
	public void RightButtonCanceled()
	{
		if(right.texture == rightButton[1]) right.texture = rightButton[0];
	}
	
	//ステージボタン
	public void StageBegan()
	{
		if(gManager.stageSelect != 3)
		{
			sbc = 0;
			for(;sbc <= 3;sbc ++)
			{
				// Swaps the button's clear texture for the pressed one at the same index; a
				// texture matching none stays unchanged.
				if(stageLevel[sb].texture == stageButton[sbc]) stageLevel[sb].texture = stageButtonOn[sbc];
			}
		}
		
		if(gManager.stageSelect == 3)
		{
			sbc = 0;
			for(;sbc <= 3;sbc ++)
			{
				if(bonusStageLevel[sb].texture == stageButton[sbc]) bonusStageLevel[sb].texture = stageButtonOn[sbc];
			}
		}
		
	}
	
	public void StageEnded()
	{
		if(gManager.stageSelect != 3)
		{
			sbc = 0;
			for(;sbc <= 3;sbc ++)
			{
				if(stageLevel[sb].texture == stageButtonOn[sbc])
				{
					if(gManager.soundOnOff == 0) gManager.audio.Play();
					// Records the chosen button as the mission, then loads the world's scene by
					// build index 4, 5 or 6.
					gManager.missionSelect[gManager.stageSelect] = sb;	//ミッションセレクト
					if(gManager.stageSelect == 0) Application.LoadLevel(4);
					if(gManager.stageSelect == 1) Application.LoadLevel(5);
					if(gManager.stageSelect == 2) Application.LoadLevel(6);
				}
			}
		}
		
		if(gManager.stageSelect == 3)
		{
			sbc = 0;
			for(;sbc <= 3;sbc ++)
			{
				if(bonusStageLevel[sb].texture == stageButtonOn[sbc])
				{
					if(gManager.soundOnOff == 0) gManager.audio.Play();
					gManager.missionSelect[gManager.stageSelect] = sb;	//ミッションセレクト
					// The bonus world always loads scene 7.
					Application.LoadLevel(7);
				}
			}
		}
	}
	
	//ミスってボタンを離したり、移動でキャンセルした場合にステージボタンを以前のものに戻す
	public void StageCanceled()
	{
		if(gManager.stageSelect != 3)
		{
			sbc = 0;
			for(;sbc <= 3;sbc ++)
			{
				// Reverts a pressed texture to the normal texture with the same index.
				if(stageLevel[sb].texture == stageButtonOn[sbc]) stageLevel[sb].texture = stageButton[sbc];
			}
		}
		
		if(gManager.stageSelect == 3)
		{
			sbc = 0;
			for(;sbc <= 3;sbc ++)
			{
				if(bonusStageLevel[sb].texture == stageButtonOn[sbc]) bonusStageLevel[sb].texture = stageButton[sbc];
			}
		}
	}
	
	public void MissionGroupSelectSave()
	{
		// Each world stores its mission group under its own key.
		if(gManager.stageSelect == 0) PlayerPrefs.SetInt("MissionGroupSelect_01", gManager.missionGroupSelect[0]);
		if(gManager.stageSelect == 1) PlayerPrefs.SetInt("MissionGroupSelect_02", gManager.missionGroupSelect[1]);
		if(gManager.stageSelect == 2) PlayerPrefs.SetInt("MissionGroupSelect_03", gManager.missionGroupSelect[2]);
		if(gManager.stageSelect == 3) PlayerPrefs.SetInt("MissionGroupSelect_04", gManager.missionGroupSelect[3]);
	}
}
