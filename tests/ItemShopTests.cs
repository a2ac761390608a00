/*
 * Drags on level 8's category strip and checks the category picked, the strip's texture offset and
 * which item slides forward: the chosen item ends at x 51 and the rest at 200.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ItemShopTests : GameTest
{
	/// <summary>
	/// Presses at (x, y), moves through each y in moves while x stays fixed, and lifts at the last
	/// y, so the final move is also where the drag ends.
	/// </summary>
	static void Drag(float x, float y, params float[] moves)
	{
		Host.Touch(TouchPhase.Began, x, y);
		foreach (float to in moves)
			Host.Touch(TouchPhase.Moved, x, y = to);
		Host.Touch(TouchPhase.Ended, x, y);
	}

	[Fact]
	public void DraggingTheStripPicksACategoryAndItsItemSlidesIn()
	{
		ItemCategoryProperty.CategoryID = 1;
		Begin(8);
		Drag(120, 480, 580, 780);
		Assert.Equal(4, ItemCategoryProperty.CategoryID);
		Host.Wait(3);
		// The offset for category 4 is 4 × -0.0933, about -0.373, compared to two decimals.
		Assert.Equal(4 * -0.0933f, GameObject.Find("CategoryStrip").renderer.material.mainTextureOffset.y, 2);
		Assert.Equal(new[] { 200f, 51, 200 }, new[] { "Item1", "Item4", "Item9" }.Select(n => (float)System.Math.Round(GameObject.Find(n).transform.localPosition.x, 1)));
		Drag(120, 100, 900, 900);
		Assert.Equal(9, ItemCategoryProperty.CategoryID);
		Drag(120, 900, 100, 100);
		Assert.Equal(1, ItemCategoryProperty.CategoryID);
	}

	[Fact]
	public void ADragThatBeginsOffTheStripChangesNothing()
	{
		ItemCategoryProperty.CategoryID = 1;
		Begin(8);
		Drag(420, 480, 780);
		Host.Wait(3);
		Assert.Equal(1, ItemCategoryProperty.CategoryID);
		Assert.Equal(51, GameObject.Find("Item1").transform.localPosition.x, 1);
	}
}
