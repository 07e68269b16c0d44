using UnityEngine;
using PathologicalGames;
using Magenta;

/// <summary>
/// An enemy that walks its path toward the base while the game plays: straight from point to
/// point, and from a turn point along a quarter circle to the point after next.
/// </summary>
public class EnemyBaseController : DistructableObject
{
    /// <summary>
    /// Arc length of a turn, a quarter circle of radius 0.64, as PathController.GetLen counts it.
    /// </summary>
    private const float TurnLength = Mathf.PI / 3.125f;

    public delegate void EnemyEventHandler(EnemyBaseController enemy);

    public event EnemyEventHandler OnDie;
    public event EnemyEventHandler OnTeleport;

    /// <summary>
    /// Units per second of scaled time.
    /// </summary>
    public float Speed = 1;
    public int Reward;
    public int BaseDamage = 1;
    public float TeleportTime = 1;

    [HideInInspector]
    public float DistanceToBaseNominal;
    [HideInInspector]
    public float DistanceToBaseReal;

    private PathPoint[] _path;
    private float _currentSpeed;
    private float _walked;
    private bool _isTeleporting;
    private float _teleportTimer;

    public override bool IsTeleporting
    {
        get { return _isTeleporting; }
    }

    public void SetPath(PathPoint[] path)
    {
        _path = path;
    }

    /// <summary>
    /// Alive with full health and normal speed, as if it had walked for startTime seconds.
    /// </summary>
    public void Respawn(float startTime)
    {
        RestoreHealth();
        _currentSpeed = Speed;
        _isTeleporting = false;
        _walked = Speed * startTime;
        DistanceToBaseReal = DistanceToBaseNominal - _walked;
    }

    public void SetStartOrientationAndPosition(float startTime)
    {
        PlaceOnPath(Speed * startTime);
    }

    /// <summary>
    /// Multiplies the speed by a frost factor; SpeedUp with the same factor undoes it.
    /// </summary>
    public void SlowDown(float factor)
    {
        _currentSpeed *= factor;
    }

    public void SpeedUp(float factor)
    {
        _currentSpeed /= factor;
    }

    /// <summary>
    /// Stands still for TeleportTime, then walks again from the start of its path.
    /// </summary>
    public void Teleport()
    {
        _isTeleporting = true;
        _teleportTimer = 0;
        if (OnTeleport != null)
        {
            OnTeleport(this);
        }
    }

    /// <summary>
    /// Called by the base trigger: costs lives and returns the enemy to its pool.
    /// </summary>
    public void GetBase()
    {
        if (!IsAlive)
        {
            return;
        }
        SetDead();
        GameProcessManager.RemoveLife(BaseDamage);
        Leave();
    }

    protected override void Die()
    {
        GameProcessManager.AddMoney(Reward);
        GameUIController.ShowMoneyTag(transform.position, Reward);
        Leave();
    }

    private void Leave()
    {
        if (OnDie != null)
        {
            OnDie(this);
        }
        PoolManager.Pools["Enemies"].Despawn(transform);
    }

    private void Update()
    {
        if (GameProcessManager.State != GameStates.PLAY || !IsAlive || _path == null)
        {
            return;
        }

        if (_isTeleporting)
        {
            _teleportTimer += Time.deltaTime;
            if (_teleportTimer < TeleportTime)
            {
                return;
            }
            _isTeleporting = false;
            _walked = 0;
        }
        else
        {
            _walked = Mathf.Min(_walked + _currentSpeed * Time.deltaTime, DistanceToBaseNominal);
        }
        DistanceToBaseReal = DistanceToBaseNominal - _walked;
        PlaceOnPath(_walked);
    }

    /// <summary>
    /// Puts the enemy at the given distance along its path, facing its way; past the end it
    /// stands at the last point.
    /// </summary>
    private void PlaceOnPath(float distance)
    {
        Vector3 position = _path[_path.Length - 1].Point;
        Vector3 direction = Vector3.zero;
        int i = 0;
        while (i < _path.Length - 1)
        {
            Vector3 start = _path[i].Point;
            if (_path[i].IsTurn && i + 2 < _path.Length)
            {
                Vector3 end = _path[i + 2].Point;
                Vector3 centre = start + end - _path[i + 1].Point;
                direction = end - _path[i + 1].Point;
                if (distance <= TurnLength)
                {
                    Vector3 from = start - centre;
                    Vector3 to = end - centre;
                    float startAngle = Mathf.Atan2(from.y, from.x);
                    float turn = Mathf.Atan2(from.x * to.y - from.y * to.x, from.x * to.x + from.y * to.y);
                    float angle = startAngle + turn * distance / TurnLength;
                    float radius = from.magnitude;
                    position = centre + new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0) * radius;
                    direction = new Vector3(-Mathf.Sin(angle), Mathf.Cos(angle), 0) * turn;
                    break;
                }
                distance -= TurnLength;
                i += 2;
            }
            else
            {
                Vector3 end = _path[i + 1].Point;
                direction = end - start;
                float length = direction.magnitude;
                if (distance <= length)
                {
                    position = start + direction * (length > 0 ? distance / length : 0);
                    break;
                }
                distance -= length;
                i++;
            }
        }

        transform.position = position;
        if (direction != Vector3.zero)
        {
            transform.rotation = Quaternion.FromToRotation(Vector2.up, direction);
        }
    }
}
