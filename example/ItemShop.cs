using UnityEngine;

// Level 8: the item-category browser. The category strip runs down the left of the screen, the items show on the right.
public static partial class Game
{
	static void ItemShopLevel()
	{
		GameObject cam = Make("ItemCamera", null, 50, 0, -10);
		cam.AddComponent<Camera>();
		GameObject strip = Solid("CategoryStrip", Tex("categories"), 48, 0, 0, 1);
		strip.transform.localScale = new Vector3(2, 9.6f, 1);
		strip.tag = "LDCategory";
		strip.AddComponent<ItemCategoryProperty>().useCamera = cam.GetComponent<Camera>();

		BuyAndSell shop = Make("BuyAndSell").AddComponent<BuyAndSell>();
		shop.Elements = new GameObject[9];
		for (int i = 0; i < 9; i++)
		{
			shop.Elements[i] = Make("Item" + (i + 1), null, 51, 0, 0);
			shop.Elements[i].AddComponent<Renderer>().material.mainTexture = Tex("item " + (i + 1));
			shop.Elements[i].AddComponent<ItemShowHide>().MyID = i + 1;
		}
	}
}
