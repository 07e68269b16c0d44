/*
 * On start, passes the configured scene names to the shared SceneLoader in one call, with false as
 * its second argument.
 */
using UnityEngine;

public class Apploader : MonoBehaviour {
    [SerializeField]
    private string[] _scenesToLoad;

    [SerializeField]
    private float _splashTimeout = 2.0f;

    public void Start()
    {
        SceneLoader.Instance.LoadLevels(_scenesToLoad, false);
    }
}
