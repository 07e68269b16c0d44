/*
 * Moves the selector to a position, activates it, then fires its Click animation trigger.
 * Deactivate hides it again.
 */
using PathologicalGames;
using UnityEngine;

public class LockedTileSelectorController : MonoBehaviour {

	private Animator _animator;

	void Awake ()
	{
		_animator = GetComponent<Animator>();
	}

	public void Activate(Vector3 position)
	{
		transform.position = position;
		gameObject.SetActive(true);
		_animator.SetTrigger("Click");
	}

	public void Deactivate()
	{
		gameObject.SetActive(false);
	}
}
