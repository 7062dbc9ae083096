// Stand-in for the Unity engine (not the engine): Transform, with local values under a parent.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Transform : Component
    {
        internal Vector3 localPos;
        internal Quaternion localRot = Quaternion.identity;
        internal Vector3 scale = Vector3.one;
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get => localPos; set => localPos = value; }
        public Vector3 localScale { get => scale; set => scale = value; }
        public Vector3 localEulerAngles { get => localRot.eulerAngles; set => localRot = Quaternion.Euler(value.x, value.y, value.z); }

        public Vector3 position
        {
            get => parentTransform == null ? localPos : parentTransform.TransformPoint(localPos);
            set => localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRot : parentTransform.rotation * localRot;
            set
            {
                // Stored normalised, as the engine does, so forward and up keep unit length.
                var q = Quaternion.Normalize(value);
                localRot = parentTransform == null ? q : Quaternion.Inverse(parentTransform.rotation) * q;
            }
        }

        /// <summary>Setting the parent keeps the world position and rotation.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var p = position; var r = rotation;
                SetParentLocal(value);
                // Only position and rotation are restored here; localScale is left unchanged,
                // whereas Unity's parent setter also adjusts localScale so the world scale stays
                // the same.
                position = p; rotation = r;
            }
        }

        internal void SetParentLocal(Transform value)
        {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        internal Vector3 TransformPoint(Vector3 p)
        {
            var q = localPos + localRot * Vector3.Scale(scale, p);
            return parentTransform == null ? q : parentTransform.TransformPoint(q);
        }

        internal Vector3 InverseTransformPoint(Vector3 world)
        {
            var q = parentTransform == null ? world : parentTransform.InverseTransformPoint(world);
            var d = Quaternion.Inverse(localRot) * (q - localPos);
            return new Vector3(Div(d.x, scale.x), Div(d.y, scale.y), Div(d.z, scale.z));
        }

        static float Div(float a, float b) => b == 0 ? 0 : a / b;

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position, Vector3.up);

        /// <summary>Degrees, about the local axes.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) => localRot = localRot * Quaternion.Euler(xAngle, yAngle, zAngle);

        /// <summary>A direct child of that name, else null.</summary>
        public Transform Find(string name)
        {
            // Names are compared whole, so a path such as "a/b" finds nothing in this stub,
            // whereas Unity's Find walks a slash-separated path down the hierarchy.
            foreach (var c in children) if (c.gameObject.name == name) return c;
            return null;
        }

        public Transform GetChild(int index) => children[index];
        public int childCount => children.Count;
    }
}
