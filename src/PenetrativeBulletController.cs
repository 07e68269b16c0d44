/*
 * Implements a bullet that homes on its target until it reaches it, then flies straight along its
 * initial aim. With PenetrationCount 1 it damages only its target. Otherwise it damages every
 * DistructableObject it enters, hides while inside each one, shows again on exit, and despawns
 * after PenetrationCount hits. Leaving the ±50 square also despawns it.
 */
using UnityEngine;
using Magenta;
using PathologicalGames;

public class PenetrativeBulletController : BulletController
{
    private int _enemiesPenetrated;
    private bool _reachedTarget;
    private bool _currentEnemyIsHuman;
    public TrailRenderer Trail;
    public SpriteRenderer SpriteRenderer;

    public override void SetTarget(DistructableObject target, float damage, float splash, int penetrationCount)
    {
        // The direction is fixed from the spawn point, so straight flight follows the original aim
        // line, not the last homing heading.
        _direction = target.transform.position - transform.position;
        _enemiesPenetrated = 0;
        PenetrationCount = penetrationCount;
        _reachedTarget = false;
        Target = target;
        Damage = damage;
    }

    void FixedUpdate()
    {
        if (GameProcessManager.State != GameStates.PLAY)
            return;
        // Homes only while the target is alive and not yet reached.
        if (Target != null && Target.IsAlive && !_reachedTarget)
        {
            transform.position = Vector3.MoveTowards(transform.position, Target.transform.position, Speed * Time.fixedDeltaTime);
            if (Target.IsTeleporting)
            {
                // A teleporting target is dropped, so from the next step the bullet flies
                // straight.
                Target = null;
            }
        }
        else
        {
            transform.position = transform.position + _direction.normalized * Speed * Time.fixedDeltaTime;
            if (transform.position.x < -50 || transform.position.x > 50 ||
                transform.position.y < -50 || transform.position.y > 50)
            {
                Despawn();
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // A single-hit bullet ignores colliders other than its target. If the target was lost, it
        // despawns on first contact without dealing damage.
        if (PenetrationCount == 1)
        {
            if (Target != null)
            {
                if (other.gameObject == Target.gameObject)
                {
                    Target.TakeDamage(Damage, _direction);
                    Despawn();
                }
            }
            else
            {
                Despawn();
            }
        }
        else
        {
            // Reaching the target, or having none, switches the bullet to straight flight.
            if (Target == null || other.gameObject == Target.gameObject)
            {
                _reachedTarget = true;
            }
            DistructableObject target = other.gameObject.GetComponent<DistructableObject>();
            if (target != null)
            {
                if (target is TileController)
                {
                    // Tiles take a fifth of the damage; for example, 20 becomes 4.
                    target.TakeDamage(Damage / 5, _direction);
                }
                else
                {
                    target.TakeDamage(Damage, _direction);
                }
                if (target is TrooperController)
                {
                    _currentEnemyIsHuman = true;

                }
                else
                {
                    _currentEnemyIsHuman = false;
                }
                // For example, with PenetrationCount 3 the bullet hides after the first and second
                // hits and despawns on the third.
                _enemiesPenetrated++;
                if (_enemiesPenetrated < PenetrationCount)
                {
                    HideBullet();
                }
                else
                {
                    Despawn();
                }

            }
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (Target != null)
        {
            Target.TakeDamage(0, _direction);
        }
        ShowBullet();
    }

    /// <summary>
    /// Emits (int)Damage particles and turns off the trail, unless the last object hit was a
    /// trooper; for example, damage 12.7 emits 12.
    /// </summary>
    public void HideBullet()
    {
        SpriteRenderer.enabled = false;
        if (!_currentEnemyIsHuman)
        {
            FxManager.EmitCount("bullet_explosion", transform.position, (int)Damage);
            Trail.enabled = false;
        }

    }

    /// <summary>
    /// Mirrors HideBullet on exit, using the same trooper test for the particles and trail.
    /// </summary>
    public void ShowBullet()
    {
        SpriteRenderer.enabled = true;
        if (!_currentEnemyIsHuman)
        {
            FxManager.EmitCount("bullet_explosion", transform.position, (int)Damage);
            Trail.enabled = true;
        }
    }
}
