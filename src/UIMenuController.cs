/*
 * Chooses which menu screen is visible. Start shows the map screen when LevelManager.LoadMap is
 * set and clears that flag; otherwise it shows the main screen. SwitchToScreen fades a black panel
 * in, and at full opacity it activates only the named screen and shows the gears on every screen
 * except the hangar. It then fades the panel out and turns it off. PlayAnimation relies on the
 * Animator that Start caches.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Magenta;

public class UIMenuController : MonoBehaviour
{
    [SerializeField]
    List<GameObject> _screens;

    [SerializeField]
    GameObject _mapScreen;

    [SerializeField]
    GameObject _hangarScreen;

    [SerializeField]
    GameObject _mainScreen;

    [SerializeField]
    Image _blackPanel;

    [SerializeField]
    GameObject[] _gears;

    [SerializeField]
    float _transitionTime = 0.2f;

    Animator _animator;

    public void SwitchToScreen(string screenName)
    {
        // If no screen has this name, the result is null, and the swap below turns every screen
        // off and shows the gears.
        GameObject targetScreen = _screens.Find(x => x.name.Equals(screenName));

        _blackPanel.gameObject.SetActive(true);
        // Alpha is set to zero so each fade starts from transparent, even when an earlier fade was
        // left partly done.
        _blackPanel.color = new Color(_blackPanel.color.r, _blackPanel.color.g, _blackPanel.color.b, 0);

        // The swap runs in the completion callback, so screens change only while the panel fully
        // covers them.
        LeanTween.alpha(_blackPanel.rectTransform, 1f, _transitionTime).setOnComplete(() =>
        {
            foreach (var screen in _screens)
            {
                if (screen == targetScreen)
                {
                    screen.SetActive(true);
                }
                else
                {
                    screen.SetActive(false);
                }
            }

            if (targetScreen == _hangarScreen)
            {
                foreach (var gear in _gears)
                {
                    gear.SetActive(false);
                }
            }
            else
            {
                foreach (var gear in _gears)
                {
                    gear.SetActive(true);
                }
            }

            // The panel is turned off after the fade-out so it stops covering the screen once the
            // switch ends.
            LeanTween.alpha(_blackPanel.rectTransform, 0f, _transitionTime).setOnComplete(() =>
            {
                _blackPanel.gameObject.SetActive(false);
            });
        });
    }

    public void PlayAnimation(string name)
    {
        _animator.SetTrigger(name);
    }

    void Start()
    {
        _animator = GetComponent<Animator>();

        if (LevelManager.LoadMap)
        {
            foreach (var screen in _screens)
            {
                if (screen == _mapScreen)
                {
                    screen.SetActive(true);
                }
                else
                {
                    screen.SetActive(false);
                }
            }
            // The flag is cleared so the next menu load opens the main screen unless the flag is
            // set again.
            LevelManager.LoadMap = false;
        }
        else
        {
            foreach (var screen in _screens)
            {
                if (screen == _mainScreen)
                {
                    screen.SetActive(true);
                }
                else
                {
                    screen.SetActive(false);
                }
            }

        }
    }
}
