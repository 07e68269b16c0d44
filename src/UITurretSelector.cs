/*
 * Moves the selector to a world point and scales its radius object linearly with the range; for
 * example, radius 2 gives 0.78125 on x and y.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITurretSelector : MonoBehaviour
{

    public GameObject RadiusGameObject;

    public void PlaceAndShow(Vector3 position, float radius)
    {
        gameObject.SetActive(true);
        transform.position = position;
        RadiusGameObject.transform.localScale = new Vector3(0.390625f * radius, 0.390625f * radius, 1f);
    }


    public void Hide()
    {
        gameObject.SetActive(false);
    }

}
