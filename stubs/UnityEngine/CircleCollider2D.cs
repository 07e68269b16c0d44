// Stand-in of the Unity engine (not the real engine): UnityEngine.CircleCollider2D.
using System;

namespace UnityEngine
{
    /// <summary>
    /// A circle around the transform's position; the radius scales with the object's world scale.
    /// </summary>
    public class CircleCollider2D : Collider2D
    {
        [SerializeField] private float _radius = 0.5f;

        public float radius { get { return _radius; } set { _radius = value; } }

        internal override float WorldRadius
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                return _radius * Math.Max(Math.Abs(scale.x), Math.Abs(scale.y));
            }
        }
    }
}
