/*
 * Static helpers that project a 3D point onto the line through two points, either the unbounded
 * line or the segment between them.
 */
using UnityEngine;

namespace Telbevex.GeometryMath
{
    public class Line3d
    {
        public Line3d()
        {

        }

        public static Vector3 closestPointInLine(Vector3 point, Vector3 lineStart, Vector3 lineEnd)
        {
            Vector3 lineDirection = lineEnd - lineStart;
            // Parameter t along lineDirection, 0 at lineStart and 1 at lineEnd: start (0,0,0), end
            // (2,0,0), point (3,1,0) gives 6/4 = 1.5, so the result is (3,0,0).
            float closestPointLength = Vector3.Dot(point - lineStart, lineDirection) / Vector3.Dot(lineDirection, lineDirection);

            return (lineStart + lineDirection * closestPointLength);
        }

        public static Vector3 closestPointInSegment(Vector3 point, Vector3 lineStart, Vector3 lineEnd)
        {
            Vector3 lineDirection = lineEnd - lineStart;
            // The same t clamped to 0..1, so the example's 1.5 becomes 1 and the result is lineEnd
            // (2,0,0).
            float closestPointLength = Mathf.Clamp01(Vector3.Dot(point - lineStart, lineDirection) / Vector3.Dot(lineDirection, lineDirection));

            return (lineStart + lineDirection * closestPointLength);
        }


    }
}
