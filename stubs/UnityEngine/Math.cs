// Stand-in for the Unity engine (not Unity's code): vectors and rotations as Unity has them (Euler
// angles turn about z, then x, then y).
using System;

namespace UnityEngine;

/// <summary>
/// Unlike Unity's Vector3, whose == treats vectors within a tiny distance as equal, this stub
/// defines no == at all, so comparisons go through Equals and need every field to match exactly.
/// </summary>
public struct Vector3 {
    public float x, y, z;

    public Vector3(float x, float y, float z) {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
    public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
    public static Vector3 operator /(Vector3 a, float f) { return a * (1 / f); }

    public static float Distance(Vector3 a, Vector3 b) {
        return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
    }

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
        return a + (b - a) * Math.Clamp(t, 0f, 1f);
    }

    // A target within a non-negative step comes back as it is; a negative step moves away.
    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
        float dist = Distance(current, target);
        if (dist == 0 || (maxDistanceDelta >= 0 && dist <= maxDistanceDelta)) {
            return target;
        }
        return current + (target - current) / dist * maxDistanceDelta;
    }
}

public struct Vector2 {
    public float x, y;

    public Vector2(float x, float y) {
        this.x = x;
        this.y = y;
    }

    public static float Distance(Vector2 a, Vector2 b) {
        return Vector3.Distance(new Vector3(a.x, a.y, 0), new Vector3(b.x, b.y, 0));
    }
}

public struct Quaternion {
    public float x, y, z, w;

    public Quaternion(float x, float y, float z, float w) {
        this.x = x;
        this.y = y;
        this.z = z;
        this.w = w;
    }

    public static Quaternion identity {
        get { return new Quaternion(0, 0, 0, 1); }
    }

    public static Quaternion Euler(float x, float y, float z) {
        return Turn(0, y, 0) * Turn(x, 0, 0) * Turn(0, 0, z);
    }

    // A turn about one axis: two of x, y, z are 0 and the third is the angle in degrees.
    private static Quaternion Turn(float x, float y, float z) {
        float s = (float)Math.Sin((x + y + z) * Math.PI / 360);
        return new Quaternion(x == 0 ? 0 : s, y == 0 ? 0 : s, z == 0 ? 0 : s, (float)Math.Cos((x + y + z) * Math.PI / 360));
    }

    // Takes the shorter way and normalises the result.
    public static Quaternion Lerp(Quaternion a, Quaternion b, float t) {
        t = Math.Clamp(t, 0f, 1f) * (a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1);
        float u = 1 - Math.Abs(t);
        Quaternion q = new Quaternion(a.x * u + b.x * t, a.y * u + b.y * t, a.z * u + b.z * t, a.w * u + b.w * t);
        float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
        return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
    }

    internal Quaternion Inverse() {
        return new Quaternion(-this.x, -this.y, -this.z, this.w);
    }

    public static Quaternion operator *(Quaternion a, Quaternion b) {
        return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
    }

    public static Vector3 operator *(Quaternion q, Vector3 v) {
        Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * q.Inverse();
        return new Vector3(r.x, r.y, r.z);
    }
}

public static class Mathf {
    public const float PI = (float)Math.PI;

    public static float Sin(float f) {
        return (float)Math.Sin(f);
    }
}
