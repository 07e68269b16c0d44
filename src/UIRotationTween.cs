/*
 * Spins a UI element about its Z axis at Speed degrees per second of scaled time, using the
 * RectTransform cached in Awake.
 */
using UnityEngine;

public class UIRotationTween : MonoBehaviour {
    private RectTransform _rectTransform;
    public float Speed = 1f;

    void Awake()
    {
        _rectTransform = GetComponent<RectTransform>();
    }

	void Update () {
        _rectTransform.eulerAngles = new Vector3(0, 0, _rectTransform.rotation.eulerAngles.z + Speed*Time.deltaTime);
	}
}
