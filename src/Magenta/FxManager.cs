/*
 * Static registry of particle systems keyed by name, filled by FxInitializer after Reset. The
 * EmitCount overloads look a system up and emit at a point. The first moves the system's
 * transform, and the second also rotates it. The third emits particles one by one with a given
 * position, velocity and size, leaving the transform alone. Null or empty names are ignored, but
 * an unregistered name throws KeyNotFoundException from the indexer.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Magenta
{
    public static class FxManager
    {
        public static Dictionary<string, ParticleSystem> Particles = new Dictionary<string, ParticleSystem>();

        /// <summary>
        /// Opaque white, the colour the third overload emits with.
        /// </summary>
        private static Color32 defaultColor = new Color32(255, 255, 255, 255);

        public static void Reset()
        {
            Particles = new Dictionary<string, ParticleSystem>();
        }

        public static void AddParticleSystem(string name, ParticleSystem system)
        {
            // Throws on a duplicate name, unlike PrefabManager.AddEnemy, which overwrites.
            Particles.Add(name, system);
        }

        /// <summary>
        /// Emit particles of given system at given position
        /// </summary>
        public static void EmitCount(string systemName, Vector3 position, int count)
        {
            if (string.IsNullOrEmpty(systemName))
            {
                return;
            }

            var particle = Particles[systemName];

            // Skips an entry whose registered system is null or has been destroyed.
            if (particle != null)
            {
                particle.transform.position = position;
                particle.Emit(count);
            }
        }

        public static void EmitCount(string systemName, Vector3 position, Quaternion rotation, int count)
        {
            if (string.IsNullOrEmpty(systemName))
            {
                return;
            }

            var particle = Particles[systemName];

            if (particle != null)
            {
                particle.transform.position = position;
                particle.transform.rotation = rotation;
                particle.Emit(count);
            }
        }

        public static void EmitCount(string systemName, Vector3 position, Vector3 velocity, float size, int count)
        {
            if (string.IsNullOrEmpty(systemName))
            {
                return;
            }

            var particle = Particles[systemName];

            if (particle != null)
            {
                for (int i = 0; i < count; i++)
                {
                    // Each call emits one particle that uses the system's start lifetime and
                    // opaque white.
                    particle.Emit(position, velocity, size, particle.startLifetime, defaultColor);
                }
            }
        }
    }

}
