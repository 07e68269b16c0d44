using System;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// Базовый класс, от которого наследуются все модификации дронов
/// </summary>
public abstract class TowerBaseController : MonoBehaviour
{
	protected bool Selected;
	[HideInInspector]
	public TileController CurrentTileController;
	[HideInInspector]
	public int CurrentLevel;
	public GameObject RootGameObject;
	public string Name;

	/// <summary>
	/// Цена следующего уровня
	/// </summary>
	public abstract int? NextLevelPrice
	{
		get;
	}

	/// <summary>
	/// Цена текущего уровня
	/// </summary>
	public abstract int CurrentLevelPrice
	{
		get;
	}

	/// <summary>
	/// Цена продажи
	/// </summary>
	public abstract int SellPrice
	{
		get;
	}

	/// <summary>
	/// Таблица соотношения уровней
	/// </summary>
	public abstract string LevelName
	{
		get;
	}

	/// <summary>
	/// Название дрона
	/// </summary>
	public abstract string DronName
	{
		get;
	}

	/// <summary>
	/// Цена для установки;
	/// </summary>
	public abstract int InstallPrice
	{
		get;
	}

	/// <summary>
	/// Текущее тело дрона
	/// </summary>
	public abstract TowerLevelController CurrentBody
	{
		get;
	}

	/// <summary>
	/// Радиус дрона
	/// </summary>
	public abstract float Range
	{
		get;
	}

	public delegate void OnDronDestroyHandler();

	public event OnDronDestroyHandler OnDronDestroy;

	/// <summary>
	/// Функция, повышающия уровень дрона
	/// </summary>
	public abstract void LevelUp();

	/// <summary>
	/// Функция,продающая дрона
	/// </summary>
	public abstract void Sell();

	/// <summary>
	/// Создать тело дрона
	/// </summary>
	public abstract void Respawn();

	/// <summary>
	/// Notifies subscribers before returning the root object to the "Towers" pool, so handlers
	/// still see the tower in place.
	/// </summary>
	public void DespawmTower()
	{
		if (OnDronDestroy != null)
		{
			OnDronDestroy();
		}
		PoolManager.Pools["Towers"].Despawn(RootGameObject.transform);
	}
}
