/*
 * Fades a GUITexture in, then out, by time elapsed since start, and loads the "Title" scene once
 * finishTime has passed.
 */
using UnityEngine;

[System.Serializable]
public class Logo : MonoBehaviour
{
	private float runTime;	//経過時間
	public float fadein;	//明るさが最大になる時間
	public float fadeout;	//ロゴが消え始める時間
	public float finishTime;	//タイトルに移動する時間
	
	void Update()
	{
		runTime += Time.deltaTime;	//ゲームスタートからの経過時間
		
		if(runTime < fadein)
		{
			Color color = guiTexture.color;
			// Alpha rises by deltaTime each frame, so about one unit per second until fadein.
			color.a = guiTexture.color.a + Time.deltaTime;	//だんだん明るく
			guiTexture.color = color;
		}
			
		if(runTime > fadeout)
		{
			Color color = guiTexture.color;
			color.a = guiTexture.color.a - Time.deltaTime;	//だんだん暗く
			guiTexture.color = color;
		}
			
		if(runTime > finishTime)
		{
			Application.LoadLevel("Title");	//タイトルに移動
		}
	}
}
