/*
 * On start, picks a random index in [0, Tips.Length) and shows the localized text for that tip
 * key.
 */
using UnityEngine;
using SmartLocalization;
using UnityEngine.UI;

public class LoadingSceneController : MonoBehaviour
{
    public string[] Tips;
    public Text TipText;


    void Start()
    {
        int tipNumber = Random.Range(0, Tips.Length);
        TipText.text = LanguageManager.Instance.GetTextValue(Tips[tipNumber]);
    }
}
