/*
 * Shows the wave banner with localized text and plays its animation; Deactivate hides it.
 */
using UnityEngine;
using SmartLocalization;
using UnityEngine.UI;

public class NewWaveTextController : MonoBehaviour
{
    public Animator animator;
    public Text text;

    public void Show(int waveNumber)
    {
        // For wave 3, the text is the localized GAME_WAVES value, a space, and "3".
        text.text = LanguageManager.Instance.GetTextValue("GAME_WAVES") +" "+ waveNumber;
        gameObject.SetActive(true);
        animator.SetTrigger("Show");
    }

	public void Deactivate()
	{
        gameObject.SetActive(false);
	}
}
