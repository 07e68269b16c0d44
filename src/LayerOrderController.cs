/*
 * Sets the sprite's sorting order once from its height; for example, y 1.5 gives -150, so higher
 * sprites draw behind lower ones.
 */
using UnityEngine;

public class LayerOrderController : MonoBehaviour
{
	void Start ()
	{
        SpriteRenderer sprite = GetComponent<SpriteRenderer>();
        sprite.sortingOrder = (int)(transform.position.y * -100);
	}
}
