/*
 * A plane given by a point and a rotation; the rotated forward, up and right axes serve as its
 * normal and in-plane basis, used to intersect rays with the plane and to express points in plane
 * coordinates.
 */
using UnityEngine;

namespace Telbevex.GeometryMath
{
    public struct Plane3d
    {
        public Vector3 position;
        public Vector3 normal;
        public Vector3 upAxis;
        public Vector3 rightAxis;

        public Plane3d(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.normal = rotation * Vector3.forward;
                this.upAxis = rotation * Vector3.up;
            this.rightAxis = rotation * Vector3.right;
        }

        public Vector3 rayCast(Ray ray)
        {
            // Solves dot(origin + t·direction − position, normal) = 0: a plane at the origin
            // facing +z and a ray from (0,0,-5) along +z give t = 5, which lands on the origin.
            float t = -Vector3.Dot(ray.origin - position, normal) / Vector3.Dot(ray.direction, normal);
            return ray.origin + ray.direction * t;
        }

        public Vector3 globalToLocal(Vector3 globalPosition)
        {
            // The components are offsets along right, up and normal, so a point on the plane gets
            // z = 0.
            var pos = globalPosition - position;
            return new Vector3(
                    Vector3.Dot(pos, rightAxis),
                    Vector3.Dot(pos, upAxis),
                    Vector3.Dot(pos, normal));
        }

    }
}
