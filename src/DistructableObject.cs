using UnityEngine;

/// <summary>
/// Anything bullets and explosions can damage. It dies once when its health reaches zero, and the
/// subclass decides what dying does.
/// </summary>
public class DistructableObject : MonoBehaviour
{
    public float MaxHealth = 100;
    public HealthBarController HealthBar;

    private float _health;
    private bool _isAlive;

    public bool IsAlive
    {
        get { return _isAlive; }
    }

    public virtual bool IsTeleporting
    {
        get { return false; }
    }

    private void Awake()
    {
        RestoreHealth();
    }

    /// <summary>
    /// Ignored once dead. The direction is where the hit came from.
    /// </summary>
    public void TakeDamage(float damage, Vector3 direction)
    {
        if (!_isAlive)
        {
            return;
        }

        _health = Mathf.Max(_health - damage, 0);
        ShowHealth();
        if (_health <= 0)
        {
            _isAlive = false;
            Die();
        }
    }

    /// <summary>
    /// Alive again with full health.
    /// </summary>
    protected void RestoreHealth()
    {
        _health = MaxHealth;
        _isAlive = true;
        ShowHealth();
    }

    /// <summary>
    /// Marks it dead without damage, e.g. an enemy that reached the base.
    /// </summary>
    protected void SetDead()
    {
        _isAlive = false;
    }

    protected virtual void Die()
    {
    }

    private void ShowHealth()
    {
        if (HealthBar != null)
        {
            HealthBar.SetValue(_health, MaxHealth);
        }
    }
}
