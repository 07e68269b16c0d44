/*
 * Animated message panel. Show fills the label, activates the object, fires the Show trigger and
 * shows the optional back mask. Hide only fires the Hide trigger, leaving Deactivate to turn the
 * object off.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMessagePanelController : MonoBehaviour
{
    private Animator _animator;

    public UIBackMaskController BackMask;
    public Text LabelText;
    public string DefaultText = string.Empty;

    void Awake()
    {
        _animator = GetComponent<Animator>();
        // The label's scene text becomes the fallback and overwrites any inspector value of
        // DefaultText; Show uses it for null or empty text.
        DefaultText = LabelText.text;
    }

    public void Show(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            text = DefaultText;
        }
        LabelText.text = text;
        gameObject.SetActive(true);
        _animator.SetTrigger("Show");

        if (BackMask != null)
        {
            BackMask.Show();
        }
    }

    public void Hide()
    {
        _animator.SetTrigger("Hide");

        if (BackMask != null)
        {
            BackMask.Hide();
        }
    }

    public void Deactivate()
    {
        gameObject.SetActive(false);
    }
}
