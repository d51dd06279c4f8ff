/*
 * Edge links two SpritePoint objects and finds the nearest point on the segment between them;
 * EdgeSerialization holds an edge as a pair of integer point indices instead.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace Telbevex.SpriteDeformerTools
{
    [System.Serializable]
    public class EdgeSerialization
    {

        public int point1Index;
        public int point2index;

        public EdgeSerialization(int p1, int p2)
        {
            point1Index = p1;
            point2index = p2;
        }
    }

    [System.Serializable]
    public class Edge
    {
        public SpritePoint point1;
        public SpritePoint point2;



        public Edge(SpritePoint p1, SpritePoint p2)
        {
            point1 = p1;
            point2 = p2;
        }

        public Vector2 GetClosest(Vector2 point)
        {
            Vector2 v = (point2.spritePosition - point1.spritePosition);
            float c_squared = (v.x * v.x) + (v.y * v.y);
            // Projects point onto the segment and clamps the parameter to 0..1: for endpoints
            // (0,0) and (4,0), point (1,3) gives t = 4/16 = 0.25 and returns (1,0), while (6,2)
            // gives 1.5, clamped to 1, returning (4,0).
            float t = Mathf.Clamp01(((point.x - point1.spritePosition.x) * v.x + (point.y - point1.spritePosition.y) * v.y) / c_squared);
            return point1.spritePosition + t * v;
        }

        public bool ContainsPoint(SpritePoint p)
        {
            // True when p equals either endpoint under ==, so the order of the endpoints does not
            // matter.
            return p == point1 || p == point2;
        }
    }
}
