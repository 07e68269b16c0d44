using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Вешается на главный ScrollView для установки позиции в начало
/// Необходимо, чтобы список директорий и список зданий корректно отрисовывался
/// </summary>
public class ScrollViewResetScript : MonoBehaviour
{ 
    public ScrollRect scrollView; 

    /// <summary>
    /// Runs every time the view is shown, so the list always opens at the top.
    /// </summary>
    void OnEnable()
    {
        //устанавливается нормированная позиция прокрутки ScrollView
        scrollView.verticalNormalizedPosition = 1;
    }
}
