using UnityEngine;

/// <summary>
/// Body of one drone level. The plain body does not fire; gun bodies override Shot.
/// </summary>
public class TowerLevelController : MonoBehaviour
{
    public virtual void Shot(float damage, float splashDamage, int penetrationCount, DistructableObject target, Quaternion rotation)
    {
    }
}
