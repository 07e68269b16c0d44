/*
 * A splash explosion that damages each DistructableObject its circle trigger touches, at most once
 * per use. BulletController spawns it from the "Explosions" pool and calls SetSettings, which
 * sizes the collider to the range, resets the step counter and hit set, and schedules the return
 * to the pool after Lifetime. Trigger enter and stay both route to Boom, which deals damage only
 * during the first physics steps.
 */
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

public class BombExplosionController : MonoBehaviour {

	public float Damage;
	public float Range;
	public float Lifetime;
	private CircleCollider2D _collider;
	private int _fixedSteps = 0;
	private HashSet<DistructableObject> _hitObjects = new HashSet<DistructableObject> ();

	// Use this for initialization
	void Awake () {
		_collider = GetComponent<CircleCollider2D> ();
	}

	void FixedUpdate () {
		_fixedSteps++;
	}

	public void SetSettings(float damage, float range) {
		Damage = damage;
		Range = range;
		_collider.radius = range;
		_fixedSteps = 0;
		// Clearing lets a reused instance damage objects that an earlier explosion already hit.
		_hitObjects.Clear ();
		PoolManager.Pools["Explosions"].Despawn(gameObject.transform, Lifetime);
	}

	void OnTriggerEnter2D(Collider2D other) {
		Boom (other);
	}

	void OnTriggerStay2D(Collider2D other) {
		Boom (other);
	}

	void OnValidate() {
		_collider = GetComponent<CircleCollider2D> ();
		_collider.radius = Range;
	}

	void Boom(Collider2D other) {
		// _fixedSteps counts physics steps since SetSettings, so once more than ten have passed,
		// contacts deal no damage while the object lingers until its despawn.
		if (_fixedSteps > 10) {
			return;
		}
		var controller = other.gameObject.GetComponent<DistructableObject> ();
		if (controller != null && !_hitObjects.Contains(controller)) {
			_hitObjects.Add (controller);
			controller.TakeDamage (Damage, Vector3.zero);
		}
	}
}
