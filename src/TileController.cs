using System.Collections.Generic;
using UnityEngine;
using Magenta;

/// <summary>
/// One ground tile. A tap opens the cloud for its type or for the drone on it, or marks a
/// destructible tile for the gun drones. A destroyed tile pays its reward and becomes buildable.
/// </summary>
public class TileController : DistructableObject
{
    public TileType Type;
    public List<BorderType> Borders = new List<BorderType>();
    public int Reward;

    [HideInInspector]
    public bool IsSelected;
    [HideInInspector]
    public TowerBaseController Tower;

    /// <summary>
    /// Holds the drone until it is sold or despawned.
    /// </summary>
    public void SetTower(TowerBaseController tower)
    {
        Tower = tower;
        Tower.OnDronDestroy += OnTowerDestroy;
    }

    private void OnTowerDestroy()
    {
        Tower.OnDronDestroy -= OnTowerDestroy;
        Tower = null;
    }

    /// <summary>
    /// Ignored right after a cloud was hidden, while the camera drags or its menu is pressed, and
    /// while a cloud is open.
    /// </summary>
    private void OnMouseUpAsButton()
    {
        if (UIRootCloudController.JustHidden || GameUIController.RootCloud.IsActive)
        {
            return;
        }
        CameraController cameraController = Camera.main.GetComponent<CameraController>();
        if (cameraController != null && (cameraController._isDragging || cameraController._isMenuPressed))
        {
            return;
        }

        if (Tower != null)
        {
            GameUIController.RootCloud.ShowUpgradeTowerCloud(Tower);
            return;
        }

        switch (Type)
        {
            case TileType.Simple:
            case TileType.HighPoint:
                GameUIController.RootCloud.ShowSimpleTowerCloud(this);
                break;
            case TileType.Road:
                GameUIController.RootCloud.ShowRoadTowerCloud(this);
                break;
            case TileType.Locked:
                GameUIController.ShowLockedSelector(this);
                break;
            case TileType.Distructive:
            case TileType.DistructiveContainer:
            case TileType.DistructiveLocked:
                if (IsAlive)
                {
                    ToggleSelection();
                }
                break;
        }
    }

    /// <summary>
    /// The first tap marks the tile for the gun drones, a second one stops the attack.
    /// </summary>
    private void ToggleSelection()
    {
        if (IsSelected)
        {
            IsSelected = false;
            GunsTowerController.AbortKilling();
        }
        else
        {
            IsSelected = true;
            GunsTowerController.KillTile(this);
        }
    }

    /// <summary>
    /// Only destructible tiles change when their health runs out.
    /// </summary>
    protected override void Die()
    {
        if (Type != TileType.Distructive && Type != TileType.DistructiveContainer && Type != TileType.DistructiveLocked)
        {
            return;
        }
        if (IsSelected)
        {
            IsSelected = false;
            GunsTowerController.AbortKilling();
        }
        if (Reward > 0)
        {
            GameProcessManager.AddMoney(Reward);
            GameUIController.ShowMoneyTag(transform.position, Reward);
        }
        Type = Type == TileType.DistructiveLocked ? TileType.Locked : TileType.Simple;
    }
}
