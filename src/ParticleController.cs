/*
 * Moves the particle system's renderer onto the "Above enemies" sorting layer at start.
 */
using UnityEngine;
using Magenta;

public class ParticleController : MonoBehaviour
{
    void Start()
    {
        GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = "Above enemies";
    }

    void Update()
    {
    }
}
