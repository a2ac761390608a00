/*
 * Scales a GUITexture's pixel inset by the ratio of the screen size to a 640 by 960 base. It then
 * centres the inset on the object's position.
 */
using UnityEngine;

[System.Serializable]
public class Scalable : MonoBehaviour
{
	private float baseHightRes = 960;	//iPhone縦解像度
	private float baseWidthRes = 640;	//iPhone横解像度
	
	//起動時1回だけ呼び出される関数
	void Start()
	{
		float hightRes;	//縦解像度
		float widthRes;	//横解像度
		
		// The base fields are floats, so this is float division: a 1280-wide, 1920-high screen
		// gives 2 for both ratios.
		hightRes = Screen.height / baseHightRes;
		widthRes = Screen.width / baseWidthRes;
		
		//guiTextureの大きさ
		Rect inset = guiTexture.pixelInset;
		inset.height = guiTexture.pixelInset.height * hightRes;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.width = guiTexture.pixelInset.width * widthRes;
		guiTexture.pixelInset = inset;
			
		//ポジション補正
		inset = guiTexture.pixelInset;
		// Offsets of minus half the size centre the inset; a 200-pixel width gives x = -100.
		inset.x = -(guiTexture.pixelInset.width / 2);
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.y = -(guiTexture.pixelInset.height / 2);
		guiTexture.pixelInset = inset;
	}
	
	void Update()
	{

	}
}
