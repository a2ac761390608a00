/*
 * On its first collision while nextStageOpen is false, hides the flower, shows a second particle
 * for one second, lowers the shared plant count, then sets gameOver and destroys itself.
 * OnCollisionEnter is a coroutine, so the one-second wait does not stall the frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Flower : MonoBehaviour
{
	private GameObject gameManager;
	private GManager gManager;
	public GameObject flower;
	public GameObject flowerParticle_01;
	public GameObject flowerParticle_02;

	public new virtual void Awake()
	{
		gameManager = GameObject.Find("GameManager");
		gManager = (GManager)gameManager.GetComponent("GManager");
	}

	public new virtual IEnumerator OnCollisionEnter(Collision box)
	{
		if (gManager.nextStageOpen != true && box.gameObject)
		{
			// Removing the collider first stops later hits from rerunning this sequence during the
			// wait.
			UnityEngine.Object.Destroy(gameObject.collider);
			// A soundOnOff value of 0 is the state in which the sound plays.
			if (gManager.soundOnOff == 0)
			{
				audio.Play();
			}
			flowerParticle_01.renderer.enabled = false;
			flower.renderer.enabled = false;
			flowerParticle_02.renderer.enabled = true;
			gManager.plant = gManager.plant - 1;
			yield return new WaitForSeconds(1);
			flowerParticle_02.renderer.enabled = false;
			gManager.gameOver = true;
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public new void Main()
	{
	}
}
