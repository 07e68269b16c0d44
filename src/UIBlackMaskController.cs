/*
 * Starts the mask's Hide animation on Start, and Disable turns the object off.
 */
using UnityEngine;

public class UIBlackMaskController : MonoBehaviour
{
	Animator _animator;

	void Start()
	{
		_animator = GetComponent<Animator>();
		_animator.SetTrigger("Hide");
	}

	public void Disable()
	{
	    gameObject.SetActive(false);
	}
}
