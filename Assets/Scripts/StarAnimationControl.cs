/*
 * Plays the StarBG animation on real time and freezes it partway according to
 * GManager.currentStar, while setting the three star audio sources to full or zero volume from
 * soundOnOff every frame.
 */
using UnityEngine;

public class StarAnimationControl : MonoBehaviour {
	
	private GameObject gameManager;
	private GManager gManager;
	public float lastTime;
	public float currentTime;
	public GameObject[] stars;	//stars[0 ~]
	
	public virtual void Awake() {
		gameManager = GameObject.Find("GameManager");
		gManager = (GManager)gameManager.GetComponent("GManager");
	}
	
	public virtual void Start()
	{
		lastTime = Time.realtimeSinceStartup;
	}
	
	public virtual void Update()
	{
		// stars needs at least three entries, each with an AudioSource.
		AudioSource star0 = (AudioSource)stars[0].GetComponent("AudioSource");
		AudioSource star1 = (AudioSource)stars[1].GetComponent("AudioSource");
		AudioSource star2 = (AudioSource)stars[2].GetComponent("AudioSource");
		if(gManager.soundOnOff == 0){
			star0.volume = 1;
			star1.volume = 1;
			star2.volume = 1;
		}
		else{
			star0.volume = 0;
			star1.volume = 0;
			star2.volume = 0;
		}
		// The clip time is set from realtimeSinceStartup minus the time recorded in Start, so it
		// advances even while Time.timeScale is 0.
		animation["StarBG"].time = Time.realtimeSinceStartup - lastTime;
		currentTime = animation["StarBG"].time;
		if(GManager.currentStar == 3){ //별 3개가 목표인경우
			//별 3개니까 조건이 필요없음
		}
		else if(GManager.currentStar == 2){	//별 2개가 목표인경우
			// For two stars the clip is disabled once past 1.4 s, and for one star past 1.0 s,
			// followed by a call to Sample. A three-star result lets it run on.
			if(currentTime > 1.4f){
                animation["StarBG"].enabled = false;
                animation.Sample();
            }
		}
		else if(GManager.currentStar == 1){	//별 1개가 목표인경우
			if(animation["StarBG"].time > 1.0f){
                animation["StarBG"].enabled = false;
                animation.Sample();
            }
		}
	}
}
