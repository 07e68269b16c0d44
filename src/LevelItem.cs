/*
 * Serializable data for one level entry: scene name, title, description and picture.
 */
using UnityEngine;

[System.Serializable]
public class LevelItem 
{
	public string LevelName;
	public string LevelTitle;
	public string LevelDerscription;
	public Sprite Pic;
}
