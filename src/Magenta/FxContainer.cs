/*
 * Serializable pair of a name and a particle system, registered into FxManager by FxInitializer.
 */
using UnityEngine;

namespace Magenta
{
    [System.Serializable]
    public class FxContainer
    {
        public string FxName;
        public ParticleSystem System;
    }

}
