/*
 * Turns the unsigned angle between two 2D vectors into one measured clockwise over 0..360.
 */
using UnityEngine;

namespace Telbevex.GeometryMath
{
    public static class Vector2Utillites
    {
        //https://forum.unity.com/threads/vector2-angle-to-determine-the-direction.631602/
        public static float AngleFromTo(Vector2 from, Vector2 to)
        {
            var angle = Vector2.Angle(from, to);

            // The Vector2 values widen to z = 0, so the cross product's z is positive when to is
            // counterclockwise from from: (1,0)→(0,1) becomes 270, while (1,0)→(0,-1) stays 90.
            if (Vector3.Cross(from, to).z > 0)
            {
                angle = 360 - angle;
            }
            return angle;
        }
    }
}
