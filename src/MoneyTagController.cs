/*
 * Shows a pooled floating reward label and returns it to the "MoneyTags" pool when told to.
 */
using UnityEngine;
using PathologicalGames;
using UnityEngine.UI;

public class MoneyTagController : MonoBehaviour
{
    Animator _animator;
    public TextMesh Text;

	// Use this for initialization
	void Awake()
	{
	    _animator = GetComponent<Animator>();
	}

    public void Show(int reward)
    {
        // A reward of 25 displays as "+$25" before the Show animation plays.
        Text.text = "+$" + reward;
        _animator.SetTrigger("Show");
    }

    public void Despawn()
    {
        PoolManager.Pools["MoneyTags"].Despawn(gameObject.transform);
    }
}
