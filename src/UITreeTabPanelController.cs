/*
 * Sets its game object's active state to the given flag.
 */
using UnityEngine;

public class UITreeTabPanelController : MonoBehaviour
{

    public void ChangeState(bool state)
    {
        gameObject.SetActive(state);
    }
}
