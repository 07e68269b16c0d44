/*
 * Turns its object off at Start unless CheckMapCondition is set and LevelManager.LoadMap equals
 * EnableOnMapChecked. For example, both flags true and LoadMap false turn it off.
 */
using UnityEngine;

public class UIScreenOnStartDisabler : MonoBehaviour
{
    public bool CheckMapCondition;
    public bool EnableOnMapChecked;

    // Use this for initialization
    void Start ()
    {
        if (CheckMapCondition)
        {
            if (!EnableOnMapChecked)
            {
                if (Magenta.LevelManager.LoadMap) this.gameObject.SetActive(false);
            }
            else
            {
                if (!Magenta.LevelManager.LoadMap) this.gameObject.SetActive(false);
            }
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }
}
