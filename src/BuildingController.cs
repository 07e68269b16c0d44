/*
 * An empty MonoBehaviour with no fields or behaviour of its own.
 */
using Magenta;
using PathologicalGames;
using UnityEngine;

public class BuildingController : MonoBehaviour {
}
