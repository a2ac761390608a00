/*
 * Exposes an inspector-set Elements array; Update runs no logic.
 */
using UnityEngine;

public class BuyAndSell : MonoBehaviour {
	
	public GameObject[] Elements;
	
	public void Update () {
	
	}
}
