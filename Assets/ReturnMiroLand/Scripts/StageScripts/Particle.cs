/*
 * Plays its audio once on creation when sound is on. It destroys itself after one second, or
 * sooner once GManager.nextStart is true.
 */
using UnityEngine;

[System.Serializable]
public class Particle : MonoBehaviour
{
	private GameObject gameManager;//私の役職者
	private GManager gManager;//私の役
	
	void Awake()
	{
		//大元はここ
		gameManager = GameObject.Find("GameManager");
		gManager = (GManager)gameManager.GetComponent("GManager");//関数を使うための宣言
		
		if(gManager.soundOnOff == 0) audio.Play();

		Destroy(gameObject, 1);//生成後1秒で消滅
	}
	
	void Update()
	{
		if(gManager.nextStart == true) Destroy(gameObject);//生成後1秒でも、gBackが生成しきるまで消滅しない
	}
}
