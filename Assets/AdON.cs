using UnityEngine;

public partial class AdON : MonoBehaviour {
	private AdMobController AdMobCon;

	// Use this for initialization
	void Start () 
	{
		AdMobCon = new AdMobController();
		// Runs once when this object starts, showing ads for its scene.
		AdMobCon.EnableAds();


	}
	
	// Update is called once per frame
	void Update () {
	}
}
