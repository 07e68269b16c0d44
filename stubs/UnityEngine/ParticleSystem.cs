// Stand-in of the Unity engine (not the real engine): UnityEngine.ParticleSystem.
namespace UnityEngine
{
    /// <summary>
    /// Takes the particles it is asked to emit; draws nothing.
    /// </summary>
    public class ParticleSystem : Component
    {
        [SerializeField] private float _startLifetime = 5f;

        public float startLifetime { get { return _startLifetime; } set { _startLifetime = value; } }

        public void Emit(int count)
        {
        }

        public void Emit(Vector3 position, Vector3 velocity, float size, float lifetime, Color32 color)
        {
        }
    }
}
