/*
 * Tracks the 2D trigger colliders that currently overlap this object, and allows placement only
 * when none do.
 */
using System.Collections.Generic;
using UnityEngine;

public class DronTowerObstacleController : MonoBehaviour
{
    SpriteRenderer _sprite;

    /// <summary>
    /// A set, so a collider reported on many Stay frames is stored once and removed on Exit.
    /// </summary>
    HashSet<Collider2D> _objects = new HashSet<Collider2D>();

    // Use this for initialization
    void Start ()
	{
	    _sprite = GetComponent<SpriteRenderer>();
	}

    // Update is called once per frame
    void Update ()
    {
	}

    private void OnTriggerEnter2D(Collider2D other)
    {
        OnTriggerReaction(other);
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        OnTriggerReaction(other);
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (_objects.Contains(other))
        {
            _objects.Remove(other);
        }
    }

    private void OnTriggerReaction(Collider2D other)
    {
        if (!_objects.Contains(other))
        {
            _objects.Add(other);
        }
    }

    public bool AbleToBePlaced()
    {
        // An empty set means nothing overlaps, so the object may be placed.
        if (_objects.Count == 0)
        {
            return true;
        }

        return false;
    }
}
