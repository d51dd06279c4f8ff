/*
 * Static 2D triangle tests built on one signed edge function Q, plus signed area and barycentric
 * weights.
 */
using UnityEngine;

namespace Telbevex.GeometryMath
{
    //https://stackoverflow.com/questions/2049582/how-to-determine-if-a-point-is-in-a-2d-triangle
    public struct Triangle
    {
        static float Q(Vector2 a, Vector2 b, Vector2 t)
        {
            // Negated cross product of (b − a) and (t − a): zero on the line through a and b,
            // positive when t lies to its right in a y-up frame.
            return t.x * (b.y - a.y) + t.y * (a.x - b.x) + a.y * b.x - a.x * b.y;
        }

        // clockwise only
        public static bool isBelongOriantByClock(Vector2 f1, Vector2 f2, Vector2 f3, Vector2 f) {
            // For (0,0),(0,1),(1,0) and f = (0.2,0.2) the three Q values are 0.2, 0.6 and 0.2, so
            // f is inside.
            return Q(f1, f2, f) >= 0 &&
                Q(f2, f3, f) >= 0 &&
                Q(f3, f1, f) >= 0;
        }



        public static bool isBelong(Vector2 f1, Vector2 f2, Vector2 f3, Vector2 f)
        {
            float c1 = Q(f1, f2, f);
            float c2 = Q(f2, f3, f);
            float c3 = Q(f3, f1, f);

            // Either winding passes: all three values non-negative for a clockwise triangle, all
            // negative for a counterclockwise one.
            return (c1 >= 0 && c2 >= 0 && c3 >= 0) || (c1 < 0 && c2 < 0 && c3 < 0);
        }

        public static float area(Vector2 p1, Vector2 p2, Vector2 p3)
        {
            // Signed: (0,0),(1,0),(0,1) in counterclockwise order gives +0.5, and swapping any two
            // vertices flips the sign.
            return (((p1 - p3).x * (p2 - p3).y) - ((p1 - p3).y * (p2 - p3).x)) / 2;
        }

        public static Vector3 getBarycentric(Vector2 v1, Vector2 v2, Vector2 v3, Vector2 p)
        {
            Vector3 baryCenCoord = new Vector3();
            // x, y and z are the weights of v1, v2 and v3; p = v1 gives (1,0,0), and z follows
            // from the weights summing to 1.
            baryCenCoord.x = ((v2.y - v3.y) * (p.x - v3.x) + (v3.x - v2.x) * (p.y - v3.y)) / ((v2.y - v3.y) * (v1.x - v3.x) + (v3.x - v2.x) * (v1.y - v3.y));
            baryCenCoord.y = ((v3.y - v1.y) * (p.x - v3.x) + (v1.x - v3.x) * (p.y - v3.y)) / ((v3.y - v1.y) * (v2.x - v3.x) + (v1.x - v3.x) * (v2.y - v3.y));
            baryCenCoord.z = 1.0f - baryCenCoord.x - baryCenCoord.y;

            return baryCenCoord;
        }
    }
}
