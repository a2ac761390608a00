/*
 * Clears all PlayerPrefs when the reset GUITexture is released over itself.
 */
using UnityEngine;

[System.Serializable]
public class Reset : MonoBehaviour
{
	public GUITexture reset;	//リセットボタンの設定

	void Update()
	{
		if(reset.enabled == true)
		{
				if(Input.GetMouseButtonUp(0) && reset.HitTest(Input.mousePosition)) ResetEnded();	//ボタンをタップ終了
		}
	}

	//リセットボタン
	public void ResetEnded()
	{
		// Green must be 0 to delete; setting it nonzero afterwards makes later taps do nothing.
		if(reset.color.g == 0)
		{
			PlayerPrefs.DeleteAll();
			Color color = reset.color;
			color.g = 255;
			reset.color = color;
		}
	}
}
