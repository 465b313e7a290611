// Stand-in for UnityEngine.Transform: the object hierarchy and the stored position, rotation and
// scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [System.NonSerialized]
        private Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return _parent; }
            set { SetParent(value); }
        }

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        /// <summary>
        /// Takes the other transform's place in the hierarchy, with its children.
        /// </summary>
        internal void SwapInFor(Transform other)
        {
            _parent = other._parent;
            if (_parent != null)
                _parent.children[_parent.children.IndexOf(other)] = this;
            foreach (var child in other.children)
            {
                child._parent = this;
                children.Add(child);
            }
            other.children.Clear();
            other._parent = null;
        }

        /// <summary>
        /// With worldPositionStays the object keeps its world position, else its local one.
        /// </summary>
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            bool wasActive = gameObject != null && gameObject.activeInHierarchy;
            if (_parent != null)
                _parent.children.Remove(this);
            _parent = newParent;
            if (newParent != null)
                newParent.children.Add(this);
            // Only the world position is kept here, while Unity's worldPositionStays also keeps
            // the world rotation and scale.
            if (worldPositionStays)
                position = world;
            bool isActive = gameObject != null && gameObject.activeInHierarchy;
            if (isActive && !wasActive)
                Headless.Lifecycle.Activated(gameObject);
            else if (wasActive && !isActive)
                Headless.Lifecycle.Deactivated(gameObject);
        }

        /// <summary>
        /// The world position: the parent's, plus the local position scaled by the parent's scale
        /// (rotation is not applied to positions).
        /// </summary>
        public Vector3 position
        {
            get
            {
                if (_parent == null)
                    return localPosition;
                Vector3 s = _parent.lossyScale;
                return _parent.position + new Vector3(localPosition.x * s.x, localPosition.y * s.y, localPosition.z * s.z);
            }
            set
            {
                if (_parent == null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 s = _parent.lossyScale, d = value - _parent.position;
                localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
            }
        }

        /// <summary>
        /// Read-only here, while Unity's Transform also lets the world rotation be set.
        /// </summary>
        public Quaternion rotation
        {
            get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set
            {
                // The new local rotation comes from subtracting the parent's Euler angles axis by
                // axis, where Unity multiplies the new world rotation by the inverse of the
                // parent's rotation.
                Vector3 parentAngles = _parent == null ? Vector3.zero : _parent.eulerAngles;
                localRotation = Quaternion.Euler(value - parentAngles);
            }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Vector3 lossyScale
        {
            get
            {
                if (_parent == null)
                    return localScale;
                Vector3 p = _parent.lossyScale;
                return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
            }
        }

        public Transform root
        {
            get { return _parent == null ? this : _parent.root; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// A child by name, or by a path of names separated by '/'.
        /// </summary>
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                current = current.children.Find(c => c.gameObject.name == part);
                if (current == null)
                    return null;
            }
            return current;
        }

        public void SetAsFirstSibling()
        {
            if (_parent == null)
                return;
            _parent.children.Remove(this);
            _parent.children.Insert(0, this);
        }

        public void SetAsLastSibling()
        {
            if (_parent == null)
                return;
            _parent.children.Remove(this);
            _parent.children.Add(this);
        }

        public void DetachChildren()
        {
            foreach (var child in children.ToArray())
                child.SetParent(null);
        }

        public IEnumerator GetEnumerator()
        {
            return new List<Transform>(children).GetEnumerator();
        }
    }
}
