// Stand-in of the Unity engine (not the real engine): UnityEngine.RectTransform.
namespace UnityEngine
{
    /// <summary>
    /// The transform of a UI element: anchored position (anchors and pivot at the centre) and size.
    /// </summary>
    public class RectTransform : Transform
    {
        private Vector2 _sizeDelta = new Vector2(100f, 100f);

        internal RectTransform()
        {
        }

        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Vector2 sizeDelta { get { return _sizeDelta; } set { _sizeDelta = value; } }
        public Rect rect { get { return new Rect(-_sizeDelta.x / 2f, -_sizeDelta.y / 2f, _sizeDelta.x, _sizeDelta.y); } }

        internal override void CopyLocalsTo(Transform target)
        {
            base.CopyLocalsTo(target);
            if (target is RectTransform rectTarget)
            {
                rectTarget._sizeDelta = _sizeDelta;
            }
        }
    }
}
