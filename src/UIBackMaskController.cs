/*
 * Plays a backdrop's show and hide animations and disables camera input from Show until
 * Deactivate.
 */
using UnityEngine;

public class UIBackMaskController : MonoBehaviour
{
	Animator _animator;

	void Awake()
	{
		_animator = GetComponent<Animator>();
	}

	public void Show()
	{
        gameObject.SetActive(true);
        _animator.SetTrigger("Show");
        CameraController.StaticDisableInput();
	}

	public void Hide()
	{
        // This only starts the hide animation; camera input stays off until Deactivate runs.
        _animator.SetTrigger("Hide");
	}

	public void Deactivate()
	{
        gameObject.SetActive(false);
	    CameraController.StaticEnableInput();
	}
}
