/*
 * Deactivates its own game object as soon as Start runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITreePanelOnStartDisabler : MonoBehaviour
{

    void Start()
    {
        gameObject.SetActive(false);
    }

}
