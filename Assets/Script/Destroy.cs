/*
 * Removes whatever it collides with that is tagged Obj, Lock or Mob, spawning one of GManager's
 * particles at that object's position and rotation. Each Mob hit lowers the shared mob count.
 */
using System;
using UnityEngine;

[Serializable]
public class Destroy : MonoBehaviour
{
	private GameObject gameManager;
	private GManager gManager;
	private GameObject hitParticle;

	public new virtual void Awake()
	{
		gameManager = GameObject.Find("GameManager");
		gManager = (GManager)gameManager.GetComponent("GManager");
	}

	public new virtual void OnCollisionEnter(Collision box)
	{
		if (box.gameObject.CompareTag("Obj") || box.gameObject.CompareTag("Lock"))
		{
			hitParticle = (GameObject)UnityEngine.Object.Instantiate(gManager.particle_01, box.gameObject.transform.position, box.gameObject.transform.rotation);
			UnityEngine.Object.Destroy(box.gameObject);
		}
		if (box.gameObject.CompareTag("Mob"))
		{
			hitParticle = (GameObject)UnityEngine.Object.Instantiate(gManager.particle_02, box.gameObject.transform.position, box.gameObject.transform.rotation);
			UnityEngine.Object.Destroy(box.gameObject);
			// The guard keeps the count from going below zero, and missionClear is set only when a
			// hit takes it from 1 to 0.
			if (gManager.mob > 0)
			{
				gManager.mob = gManager.mob - 1;
				if (gManager.mob == 0)
				{
					gManager.missionClear = true;
				}
			}
		}
	}

	public new void Main()
	{
	}
}
