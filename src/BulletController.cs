/*
 * A projectile that homes on a DistructableObject, damages it on contact and can spawn a splash
 * explosion. GunController spawns it from the "Bullets" pool and calls SetTarget, which records
 * the initial heading and puts the bullet on the enemy-bullet or player-bullet layer depending on
 * the target's type. FixedUpdate moves it toward a live target, or along the stored heading once
 * the target is gone or teleports. It returns to the pool when it leaves a 100 by 100 box centred
 * on the origin.
 */
using UnityEngine;
using PathologicalGames;
using Magenta;

public class BulletController : MonoBehaviour {

	public DistructableObject Target;
	public GameObject BulletSplash;
	public int PenetrationCount;
	public float Speed;

	public float Damage;
	public float Splash;
	[HideInInspector]
	public Vector3 _direction;

	public virtual void SetTarget(DistructableObject target, float damage, float splashDamage, int penetrationCount) {
		_direction = (target.transform.position - transform.position);
		Target = target;
		Damage = damage;
		Splash = splashDamage;
		if (target is EnemyBaseController) {
			gameObject.layer = (int) Layers.EnemyBullets;
		} else {
			gameObject.layer = (int) Layers.PlayerBullets;
		}
	}

	void FixedUpdate() {
		// Bullets freeze in place while the game is not in the PLAY state.
		if (GameProcessManager.State != GameStates.PLAY) {
			return;
		}
		if (Target != null && Target.IsAlive) {
			transform.position = Vector3.MoveTowards (transform.position, Target.transform.position, Speed * Time.fixedDeltaTime);
			if (Target.IsTeleporting) {
				// With the target dropped, the bullet flies straight along _direction, which keeps
				// the heading from SetTarget.
				Target = null;
			}
		} else {
			transform.position += _direction.normalized * Speed * Time.fixedDeltaTime;
			if (transform.position.x < -50 || transform.position.x > 50 ||
				transform.position.y < -50 || transform.position.y > 50) {
				Despawn ();
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		// Only the current target counts, so other colliders pass through and a bullet without a
		// target never deals damage.
		if (Target != null && other.gameObject == Target.gameObject) {
			Target.TakeDamage (Damage, _direction);
			if (Splash > 0.01f) {
				var explosion = PoolManager.Pools ["Explosions"].Spawn (BulletSplash.transform, transform.position, transform.rotation).gameObject;
				BombExplosionController controller = explosion.GetComponent<BombExplosionController> ();
				controller.SetSettings (Splash, 1.5f);
			}
			Despawn ();
		}
	}

	public void Despawn() {
		if (!(Target is TrooperController)) {
			FxManager.EmitCount ("bullet_explosion", transform.position, (int)Damage);
		}
		PoolManager.Pools["Bullets"].Despawn(transform);
	}
}
