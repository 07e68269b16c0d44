/*
 * Wraps an optional group Animator. Start and Reset fire its Reset trigger, while StopAnimations
 * and StartAnimations freeze or resume it by setting speed to 0 or 1. Every call does nothing when
 * no animator is assigned.
 */
using UnityEngine;

public class UITutorialGroupController : MonoBehaviour
{
    public Animator GroupAnimator;

	public void Start () {
	    if (GroupAnimator != null)
	    {
            GroupAnimator.SetTrigger("Reset");
        }
	}

    public void Reset()
    {
        if (GroupAnimator != null)
        {
            GroupAnimator.SetTrigger("Reset");
        }
    }

    public void StopAnimations()
    {
        if (GroupAnimator != null)
        {
            GroupAnimator.speed = 0f;
        }
    }

    public void StartAnimations()
    {
        if (GroupAnimator != null)
        {
            GroupAnimator.speed = 1f;
        }
    }
}
