/*
 * Each frame, eases this object's local position toward the StagePosition entry indexed by
 * GManager.stageSelect, so a selection change made elsewhere makes it glide to the matching slot
 * over roughly Smooth seconds.
 */
using UnityEngine;

public class StageSelectTarget : MonoBehaviour {
	private GameObject gameManager;
	private GManager gManager;
	public int currentStage;
	private Vector3 velocity = Vector3.zero;
	public float Smooth = 0.3f;
	public Transform[] StagePosition;

	
	public virtual void Awake()
	{
		gameManager = GameObject.Find("GameManager");
		gManager = (GManager)gameManager.GetComponent("GManager");
	}

	public virtual void Update()
	{
		currentStage = gManager.stageSelect;
		transform.localPosition = Vector3.SmoothDamp(transform.localPosition, StagePosition[currentStage].localPosition, ref velocity, Smooth);
	}
}
