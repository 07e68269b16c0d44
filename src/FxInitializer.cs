/*
 * On start, empties the FxManager registry and then registers each listed particle system under
 * its name, so a repeated name makes Dictionary.Add throw.
 */
using UnityEngine;
using System.Collections.Generic;

using Magenta;

public class FxInitializer : MonoBehaviour
{
    public List<FxContainer> ParticleSystems = new List<FxContainer>();

    private void Start()
    {
        FxManager.Reset();

        foreach (var fx in ParticleSystems)
        {
            FxManager.AddParticleSystem(fx.FxName, fx.System);
        }
    }
}
