/*
 * Holds localization keys for a name and description. When selected, it hands itself to the
 * TurretInfo panel, which shows the localized texts; nothing happens if that object was not found
 * at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIToggleController : MonoBehaviour
{
 
    public string Name;
    [Multiline]
    public string Description;
    
    private UITurretInfoController _infoController;

    void Start()
    {
        var infoController = GameObject.Find("TurretInfo");
        if (infoController != null)
        {
            _infoController = infoController.GetComponent<UITurretInfoController>();
        }
    }

    public void SetSelected()
    {
        if (_infoController != null)
        {
            _infoController.SetInfoToggle(this);
        }
    }
}
