/*
 * A tower level body that fires its guns in turn: each Shot plays ShotClip, fires the current gun,
 * sets that gun's animator trigger and advances the index cyclically, so three guns fire in the
 * order 0, 1, 2, 0.
 */
using UnityEngine;

public class GunTowerLevelContoller : TowerLevelController {

	public GameObject Tower;
	public GunController[] Guns;
	private Animator _animator;
	private int _currentGunIndex = 0;
	public AudioClip ShotClip;
	public float ShotVolumeScale = 1.0f;

	// Use this for initialization
	void Awake () {
		_animator = GetComponent<Animator>();
	}

	public override void Shot(float damage, float splashDamage, int penetrationCount, DistructableObject target, Quaternion rotation)
	{
	    var gun = Guns[_currentGunIndex];
		AudioManager.GlobalAudioSource.PlayOneShot(ShotClip, ShotVolumeScale);
		gun.Fire(damage, splashDamage, penetrationCount, target, rotation);
		_animator.SetTrigger (gun.AnimationTriggerName);
		_currentGunIndex = (_currentGunIndex + 1) % Guns.Length;
	}
}
