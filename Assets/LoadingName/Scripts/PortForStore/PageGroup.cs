/*
 * Builds a row of page objects, one per nine entries of GManager's clearClass_01. Each page is
 * numbered through myPageID and spaced along local x. The group is then shifted and parented to
 * the camera, keeping its world position.
 */
using UnityEngine;

[System.Serializable]
public class PageGroup : MonoBehaviour
{
	private GameObject gameManager;//私の役職者
	private GManager gManager;//私の役
	
	public GameObject pageObj;//ページの部品
	public GameObject parentCamera;//親はカメラ
	
	void Awake()
	{
		//大元はここ
		gameManager = GameObject.Find("GameManager");
		gManager = (GManager)gameManager.GetComponent("GManager");//関数を使うための宣言
		
		// Integer division drops any remainder: 27 entries give 3 pages, 26 give 2.
		int maxPage = gManager.clearClass_01.Length / 9;

		//生成したページを間隔を置いて並べていく。
		for(int loop = 0; loop < maxPage; loop++)
		{
			//ページ生成
			GameObject page = (GameObject)Instantiate(pageObj);
			myPageID _pageID = (myPageID)page.GetComponent(typeof(myPageID));
			_pageID.pageID = loop;
			page.transform.parent= gameObject.transform;//自分の下の階層にしておく
				
			//間隔を置いて並べていく。
			Vector3 pagePosition = page.transform.localPosition;
			pagePosition.x = loop * -0.4f;
			page.transform.localPosition = pagePosition;
		}
		
		//左位置を調整
		Vector3 groupPosition = gameObject.transform.localPosition;
		// The offset grows with the page count; 3 pages put the group at x = -0.4.
		groupPosition.x = (maxPage - 1) * -0.2f;
		gameObject.transform.localPosition = groupPosition;
		
		//親がカメラ。カメラに付いていく。
		gameObject.transform.parent = parentCamera.transform;
	}
	
	void Update()
	{

	}
}
