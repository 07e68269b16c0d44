/*
 * Holds a reference to an enemy's controller, which PrefabManager.CreateEnemy reads after
 * spawning.
 */
using UnityEngine;
using Magenta;

public class EnemyContainer : MonoBehaviour
{
    public EnemyBaseController EnemyBaseController;
}
