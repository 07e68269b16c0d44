using UnityEngine;
using UnityEngine.UI;

public class UIAutoScroll : MonoBehaviour
{
    public ScrollRect Scroll;
    public float Speed;

    private void Awake()
    {
        // With the ScrollRect disabled, the user cannot drag it, but Update still moves the
        // content.
        Scroll.enabled = false;
    }

    void OnEnable()
    {
        Scroll.verticalNormalizedPosition = 1f;
    }

    private void Update()
    {
        var val = Scroll.verticalNormalizedPosition;
        val -= Time.deltaTime*Speed;
        // Jumps back to the top once the content gets near or past the bottom (0).
        if (val <= 0.01f)
        {
            val = 1f;
        }
        Scroll.verticalNormalizedPosition = val;
    }
}
