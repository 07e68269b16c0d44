/*
 * Handles one barrel of a tower. Fire emits ParticlesCount muzzle particles, spawns the Bullet
 * prefab from the "Bullets" pool at SpawnPosition (the object's own transform when unset) with the
 * given rotation, and hands the target and damage values to its BulletController.
 */
using PathologicalGames;
using UnityEngine;

public class GunController : MonoBehaviour {

	private ParticleSystem _sparklesParticleSystem;

	public Transform SpawnPosition;
	public GameObject Bullet;
	public string AnimationTriggerName;
	public int ParticlesCount;

	void Awake()
	{
		_sparklesParticleSystem = GetComponent<ParticleSystem>();
		if (SpawnPosition == null)
		{
			SpawnPosition = transform;
		}
	}

	public void Fire(float damage, float splashDamage, int penetrationCount, DistructableObject target, Quaternion rotation)
	{
		_sparklesParticleSystem.Emit(ParticlesCount);
		GameObject bullet = PoolManager.Pools["Bullets"].Spawn(Bullet.transform, SpawnPosition.position, rotation).gameObject;
		BulletController bulletController = bullet.GetComponent<BulletController> ();
		bulletController.SetTarget(target, damage, splashDamage, penetrationCount);
	}
}
