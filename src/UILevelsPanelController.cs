/*
 * Sets the panel width to the screen aspect times 1536. For example, 16:9 gives 2730 after
 * truncation.
 */
using UnityEngine;

public class UILevelsPanelController : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        var layout = GetComponent<UnityEngine.UI.LayoutElement>();
        layout.preferredWidth = (int)((float)Screen.width / Screen.height*1536);	
    }
}
