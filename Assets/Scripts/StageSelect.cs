/*
 * Drives a four-stage selection screen made of GUITexture elements, with the open and selected
 * stages kept in the shared GManager. Start replaces the textures of locked or unavailable stages,
 * then shows the selected stage and places the marker. Update sends mouse input or first-touch
 * input to the same Began/Ended/Canceled handlers, depending on pcOn. A press swaps in a pressed
 * texture, and an Ended handler acts only while that pressed texture is still shown, so dragging
 * off a control cancels it. The arrow handlers step stageSelect, save it to PlayerPrefs and shift
 * the marker by 34 pixels.
 */
using UnityEngine;

public class StageSelect : MonoBehaviour {
	private GameObject gameManager;
	private GManager gManager;
    #region Stage Button
    public GUITexture left,right,stageImage,stageImage_,stageBackground;
	public Texture2D[] leftButton, rightButton, backgroundTexture;
	#endregion
	private int sn;
    public GUITexture stageImage_01;
    public Texture image_Null;
    public Texture imageLock;
    public Texture comingSoon;
    public Texture[] image;
    public Texture[] imageOn;
    public Texture[] image_;

	public virtual void Awake()
	{
		// The manager is found by object name, and every later method uses gManager without a null
		// check, so a scene without "GameManager" fails here or on first use.
		gameManager = GameObject.Find("GameManager");
		gManager = (GManager)gameManager.GetComponent("GManager");
	}

	public virtual void Start()
	{
		//버튼이미지를 정해둠.
		for(sn = 0; sn<=3; sn += 1){
			if(gManager.stageOpen[sn] != 2) {
                image[sn] = imageLock;
                image_[sn] = image_Null;
                if (gManager.stageOpen[sn] != 1)
                    image[sn] = comingSoon;//if문 넣어서 coming soon으로 상태가 바뀌게 해줌
            }
        }
        
		//이미지 할당
        stageImage.texture = image[gManager.stageSelect];
        stageImage_.texture = image_[gManager.stageSelect];
		stageBackground.texture = backgroundTexture[gManager.stageSelect];
		Rect inset = stageImage_01.pixelInset;
		// The marker x is -67 plus 34 per stage index, so stages 0..3 give -67, -33, 1 and 35. The
		// arrow handlers keep this by adding or subtracting 34.
		inset.x = -67 + gManager.stageSelect * 34;
		stageImage_01.pixelInset = inset;
        DirectionButton();
	}

	public virtual void Update()
	{
		// pcOn 0 selects mouse handling and 1 selects touch; any other value leaves the screen
		// without input.
		if(gManager.pcOn == 0) Pc();
		if(gManager.pcOn == 1) Mobile();
	}
	
	public virtual void Pc()
	{
		if(!(gManager.gameStop)){
			if (stageImage.enabled){
				if ((Input.GetMouseButtonDown(0) && stageImage.HitTest(Input.mousePosition)))
				{
					StageBegan();
				}
				if ((Input.GetMouseButtonUp(0) && stageImage.HitTest(Input.mousePosition)))
				{
					StageEnded();
				}
				// This runs on every frame the cursor is outside the image, not only on clicks.
				// Moving off after a press reverts the texture, so the later release no longer
				// counts.
				if (!stageImage.HitTest(Input.mousePosition))
				{
					StageCanceled();
				}
			}
			
			if (left.enabled){
				if ((Input.GetMouseButtonDown(0) && left.HitTest(Input.mousePosition)))
				{
					LeftButtonBegan();
				}
				if ((Input.GetMouseButtonUp(0)
							&& left.HitTest(Input.mousePosition)))
				{
					LeftButtonEnded();
				}
				if (!left.HitTest(Input.mousePosition))
				{
					LeftButtonCanceled();
				}
			}
			
			if (right.enabled){
				if ((Input.GetMouseButtonDown(0)
							&& right.HitTest(Input.mousePosition)))
				{
					RightButtonBegan();
				}
				if ((Input.GetMouseButtonUp(0)
							&& right.HitTest(Input.mousePosition)))
				{
					RightButtonEnded();
				}
				if (!right.HitTest(Input.mousePosition))
				{
					RightButtonCanceled();
				}
			}
		}
		
	}
	
	public virtual void Mobile()
	{
		if(!(gManager.gameStop)){
			// Only the first touch is examined. With no touches, none of the handlers run, so a
			// pressed texture stays as it is until the next touch.
			if((stageImage.enabled) && Input.touchCount > 0)
			{
				if ((Input.GetTouch(0).phase == TouchPhase.Began
						 && stageImage.HitTest(Input.GetTouch(0).position)))
				{
					StageBegan();
				}
				if ((Input.GetTouch(0).phase == TouchPhase.Ended
						 && stageImage.HitTest(Input.GetTouch(0).position)))
				{
					StageEnded();
				}
				if (!stageImage.HitTest(Input.GetTouch(0).position))
				{
					StageCanceled();
				}
			}
            
            if((left.enabled) && Input.touchCount > 0)
			{
				if ((Input.GetTouch(0).phase == TouchPhase.Began
						 && left.HitTest(Input.GetTouch(0).position)))
				{
					LeftButtonBegan();
				}
				if ((Input.GetTouch(0).phase == TouchPhase.Ended
						 && left.HitTest(Input.GetTouch(0).position)))
				{
					LeftButtonEnded();
				}
				if (!left.HitTest(Input.GetTouch(0).position))
				{
					LeftButtonCanceled();
				}
			}
			
			if((right.enabled) && Input.touchCount > 0)
			{
				if ((Input.GetTouch(0).phase == TouchPhase.Began
						 && right.HitTest(Input.GetTouch(0).position)))
				{
					RightButtonBegan();
				}
				if ((Input.GetTouch(0).phase == TouchPhase.Ended
						 && right.HitTest(Input.GetTouch(0).position)))
				{
					RightButtonEnded();
				}
				if (!right.HitTest(Input.GetTouch(0).position))
				{
					RightButtonCanceled();
				}
			}
		}
	}
	
	public virtual void DirectionButton()
	{
		// At stage 0 only the left arrow is disabled and at stage 3 only the right arrow, leaving
		// the other arrow's state untouched. Stages 1 and 2 enable both.
		for(sn = 0; sn<=3; sn += 1) {
			if(gManager.stageSelect == sn){
				if(sn == 0) left.enabled = false;
				else if(sn == 3) right.enabled = false;
				else{
					left.enabled = true;
					right.enabled = true;
				}
			}
		}
	}

	public virtual void StageBegan()
	{
        // The pressed texture is set only from the normal texture of an unlocked stage, so locked
        // and coming-soon stages never reach the state that StageEnded acts on.
        if (stageImage.texture != imageLock && stageImage.texture != comingSoon){
            if( stageImage.texture == image[gManager.stageSelect]){
                    stageImage.texture = imageOn[gManager.stageSelect];
			}
        }
	}

	public virtual void StageEnded()
	{
		// Matching imageOn confirms that the press began on this image and was not cancelled by
		// moving off.
		if(stageImage.texture == imageOn[gManager.stageSelect]){
            if(gManager.soundOnOff == 0) gManager.audio.Play(); 
			// The same level index 3 is loaded whichever stage is selected.
			Application.LoadLevel(3);
		}
	}

	public virtual void StageCanceled()
	{
		if(stageImage.texture == imageOn[gManager.stageSelect])
			stageImage.texture = image[gManager.stageSelect];
	}

	public virtual void LeftButtonBegan()
	{
		if(left.texture == leftButton[0])
			left.texture = leftButton[1];
	}

	public virtual void LeftButtonEnded()
	{
		if(left.texture == leftButton[1]){
			if(gManager.soundOnOff == 0)  gManager.audio.Play(); 
			// The loop finds the current index among 3..1 and moves one step left; at stage 0
			// nothing matches and only the arrow texture resets. Example: stageSelect 2 becomes 1,
			// marker x goes from 1 to -33, and 1 is saved under "StageSelect".
			for(sn=3; sn>=1; sn+=-1){
				if(gManager.stageSelect == sn){
					gManager.stageSelect = sn-1;
                    stageImage.texture = image[gManager.stageSelect];
                    stageImage_.texture = image_[gManager.stageSelect];

                    stageBackground.texture = backgroundTexture[gManager.stageSelect];
					Rect inset = stageImage_01.pixelInset;
					inset.x -= 34;
					stageImage_01.pixelInset = inset;
					PlayerPrefs.SetInt("StageSelect", gManager.stageSelect);
					break;
				}
			}
			// Resetting to the normal arrow texture means the next step needs a fresh press.
			left.texture = leftButton[0];
			DirectionButton();
		}
	}

	public virtual void LeftButtonCanceled()
	{
		if(left.texture == leftButton[1])
			left.texture = leftButton[0];
	}
	
	public virtual void RightButtonBegan()
	{
		if(right.texture == rightButton[0])
			right.texture = rightButton[1];
	}

	public virtual void RightButtonEnded()
	{
		if(right.texture == rightButton[1]){
			if(gManager.soundOnOff == 0)  gManager.audio.Play(); 
			// Mirrors LeftButtonEnded over 0..2. Stage 3 has no successor, so a release there only
			// resets the arrow texture.
			for(sn=0; sn<=2; sn+=1){
				if(gManager.stageSelect == sn){
					gManager.stageSelect = sn+1;
                    stageImage.texture = image[gManager.stageSelect];
                    stageImage_.texture = image_[gManager.stageSelect];

					stageBackground.texture = backgroundTexture[gManager.stageSelect];
					PlayerPrefs.SetInt("StageSelect", gManager.stageSelect);
					Rect inset = stageImage_01.pixelInset;
					inset.x += 34;
					stageImage_01.pixelInset = inset;
					break;
				}
			}
			right.texture = rightButton[0];
			DirectionButton();
		}
	}

	public virtual void RightButtonCanceled()
	{
		if(right.texture == rightButton[1])
			right.texture = rightButton[0];
	}
}
