using UnityEngine;

public partial class AdOFF : MonoBehaviour {
	private AdMobController AdMobCon;

	// Use this for initialization
	void Start () 
	{
		AdMobCon = new AdMobController();
		// Runs once when this object starts, hiding ads for its scene.
		AdMobCon.DisableAds();

	}
	
	// Update is called once per frame
	void Update () {
	}
}
