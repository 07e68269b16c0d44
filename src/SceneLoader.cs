/*
 * Loads scenes asynchronously behind a full-screen fade. An optional loader scene can be shown
 * first, extra scenes can be loaded additively, and the final scene is loaded in Single mode. The
 * final scene is held back until it is ready and the screen has faded in, then activated and faded
 * out. One persistent instance is reached through Instance.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneLoader : MonoBehaviour
{
	static SceneLoader _instance;
	[SerializeField]
	string _levelLoaderName;
	[SerializeField] float _transitionTime;
	[SerializeField] GameObject _loaderCanvas;
	[SerializeField] RawImage _loaderSprite;

	public static SceneLoader Instance
	{
		get
		{
			if (_instance == null)
			{
				 // When no loader exists, Instance creates a bare GameObject with this component.
				 _instance = new GameObject("#SceneLoader").AddComponent<SceneLoader>();
			}

			return _instance;
		}
	}

	void Awake()
	{
		// The newest Awake replaces any earlier instance reference.
		_instance = this;
		DontDestroyOnLoad(this);
		_loaderCanvas.SetActive(false);
	}

    IEnumerator FadeIn()
    {
        _loaderSprite.color = new Color(_loaderSprite.color.r, _loaderSprite.color.g, _loaderSprite.color.b, 0);
        _loaderCanvas.SetActive(true);

        float alpha = 0;
        while (alpha < 1)
        {
            // Alpha moves by deltaTime / _transitionTime each frame, so a fade lasts about
            // _transitionTime seconds; a _transitionTime of 0.5 takes about 30 frames at 60 fps.
            alpha = Mathf.MoveTowards(alpha, 1, Time.deltaTime / _transitionTime);
            Color newColor = _loaderSprite.color;
            newColor.a = alpha;
            _loaderSprite.color = newColor;
            yield return null;
        }
    }

    IEnumerator FadeOut()
    {
        float alpha = 1;
        while (alpha > 0)
        {
            alpha = Mathf.MoveTowards(alpha, 0, Time.deltaTime / _transitionTime);
            Color newColor = _loaderSprite.color;
            newColor.a = alpha;
            _loaderSprite.color = newColor;
            yield return null;
        }
        _loaderCanvas.SetActive(false);
    }

    public void LoadLevel(string levelName, bool withLevelLoader)
    {
        StartCoroutine(LoadLevelsCoroutine(new []{levelName}, withLevelLoader));
    }

    public void LoadLevels(string[] levelsName, bool withLevelLoader)
    {
        StartCoroutine(LoadLevelsCoroutine(levelsName, withLevelLoader));
    }

    /// <summary>
    /// For ["A","B","C"], scenes A and B are loaded additively one after another, and C is the
    /// final scene.
    /// </summary>
    IEnumerator LoadLevelsCoroutine(string[] levelsName, bool withLevelLoader)
    {
        string[] levelsToPreload = new string[0];
        if (levelsName.Length > 1)
        {
            levelsToPreload = new string[levelsName.Length-1];
            for (int i = 0; i < levelsName.Length-1; i++)
            {
                levelsToPreload[i] = levelsName[i];
            }
        }

        // Reading the last element requires a non-empty array.
        string finalScene = levelsName[levelsName.Length-1];

        // The loader scene replaces the current scene, fading in before it loads and out after it
        // loads.
        if (withLevelLoader && !string.IsNullOrEmpty(_levelLoaderName))
        {
            yield return StartCoroutine(FadeIn());

            AsyncOperation levelLoaderOperation = SceneManager.LoadSceneAsync(_levelLoaderName, LoadSceneMode.Single);
            yield return levelLoaderOperation;

            yield return StartCoroutine(FadeOut());
        }

        if (levelsToPreload != null)
        {
            foreach (var levelName in levelsToPreload)
            {
                AsyncOperation levelOperation = SceneManager.LoadSceneAsync(levelName, LoadSceneMode.Additive);
                yield return levelOperation;
                
            }
        }
        // Single mode replaces every loaded scene when this one activates.
        AsyncOperation finalSceneOperation = SceneManager.LoadSceneAsync(finalScene, LoadSceneMode.Single);
        finalSceneOperation.allowSceneActivation = false;
        // With activation held back, Unity stops the load at 0.9 progress, so this wait ends when
        // loading is done but the scene is not yet active.
        while (finalSceneOperation.progress < 0.9f)
        { 
            yield return null;
        }

        yield return StartCoroutine(FadeIn());

        finalSceneOperation.allowSceneActivation = true;
        // Waits one frame after allowing activation before fading out.
        yield return null;

        yield return StartCoroutine(FadeOut());
    }
}
