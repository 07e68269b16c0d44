/*
 * Component that holds the scene name a level button refers to.
 */
using UnityEngine;

public class LevelButtonScript : MonoBehaviour 
{
	public string LevelName;
}
