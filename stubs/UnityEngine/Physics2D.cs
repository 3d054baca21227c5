// Stand-in for Unity's 2D physics: colliders, layers and a raycast that really tests the ray
// against the box colliders of active objects.
using System;
using System.Collections.Generic;

namespace UnityEngine {

    public class Collider2D : Component {
    }

    public class BoxCollider2D : Collider2D {

        public Vector2 size = new Vector2(1, 1);
    }

    public class CircleCollider2D : Collider2D {

        public float radius = 0.5f;
    }

    public struct RaycastHit2D {

        public Collider2D collider;
    }

    public struct LayerMask {

        // Unity's built-in layers; the user layers start at 8.
        private static readonly List<string> sNames = new List<string> { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null };

        // A name that is not known yet gets the next free user layer.
        public static int NameToLayer(string layerName) {
            int layer = sNames.IndexOf(layerName);
            if (layer < 0) {
                layer = sNames.Count;
                sNames.Add(layerName);
            }
            return layer;
        }
    }

    public static class Physics2D {

        // The nearest box collider on the masked layers that the ray meets within distance; each
        // box is centred on its object's position and sized by size times localScale.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) {
            RaycastHit2D hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            foreach (BoxCollider2D box in Object.FindObjectsOfType<BoxCollider2D>()) {
                if ((layerMask & (1 << box.gameObject.layer)) == 0) {
                    continue;
                }
                Vector3 centre = box.transform.position;
                Vector3 scale = box.transform.localScale;
                float enter = 0;
                float exit = distance;
                if (Slab(origin.x, direction.x / length, centre.x, box.size.x * scale.x / 2, ref enter, ref exit)
                    && Slab(origin.y, direction.y / length, centre.y, box.size.y * scale.y / 2, ref enter, ref exit)
                    && enter < nearest) {
                    nearest = enter;
                    hit.collider = box;
                }
            }
            return hit;
        }

        // Narrows [enter, exit] to the part of the ray within half of centre on one axis.
        private static bool Slab(float origin, float direction, float centre, float half, ref float enter, ref float exit) {
            if (direction == 0) {
                return Math.Abs(origin - centre) <= half;
            }
            float near = (centre - half - origin) / direction;
            float far = (centre + half - origin) / direction;
            enter = Math.Max(enter, Math.Min(near, far));
            exit = Math.Min(exit, Math.Max(near, far));
            return enter <= exit;
        }
    }
}
