/*
 * Holds a level name and, when LaunchLevel is called, logs it and loads it through
 * LevelManager.LoadCurrentPlayableLevel.
 */
using System.Collections.Generic;
using UnityEngine;
using Magenta;

public class LevelStarterController : MonoBehaviour
{
    public LevelInfoController LevelInfoWidet;
    public string LevelName;
    public List<LevelItem> Levels = new List<LevelItem>();

    public void LaunchLevel()
    {
        Debug.Log(LevelName);
        LevelManager.LoadCurrentPlayableLevel(LevelName);
    }
}
