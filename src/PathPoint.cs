/*
 * Serializable waypoint of an enemy path: its position, whether it is a turn, and the turn's type.
 */
using UnityEngine;
using Magenta;

[System.Serializable]
public class PathPoint 
{
	public Vector3 Point;
	public bool IsTurn;
	public TurnType Type;
}
