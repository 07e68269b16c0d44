/*
 * Spreads three grid cells across the rect's width with equal gaps by setting the grid's
 * horizontal spacing once, in Awake.
 */
using UnityEngine;
public class UIGridLayoutSpacingController : MonoBehaviour
{
	// Use this for initialization
	private void Awake ()
	{
		var gridLayout = GetComponent<UnityEngine.UI.GridLayoutGroup> ();
		var rect = GetComponent<RectTransform> ();
		var width = rect.rect.width;
		// Four gaps for three cells. For example, width 1000 and cell width 200 give (1000 − 600)
		// / 4 = 100.
		var newSpacing = (width - gridLayout.cellSize.x * 3) / 4;
		gridLayout.spacing = new Vector2 (newSpacing, gridLayout.spacing.y);
	}
}
