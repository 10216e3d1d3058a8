// Stand-in for the Unity engine, not the engine itself: Transform and the math value types.
// Rotations are Euler angles applied z, then x, then y, as Unity does; a child's angles add to its
// parent's, and angles are reported in 0 to 360.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Transform _parent;
		List<Transform> children = new List<Transform>();
		Vector3 euler;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return _parent; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		/// <summary>Keeps the local position and angles, now under the new parent.</summary>
		public void SetParent(Transform parent)
		{
			// Unity's SetParent(parent) keeps the world position and rotation by default; this
			// stub keeps the local values instead, so the object jumps to its new parent's frame.
			if (_parent != null) _parent.children.Remove(this);
			_parent = parent;
			if (parent != null) parent.children.Add(this);
		}

		/// <summary>
		/// Unity composes parent and child rotations; this stub adds their Euler angles, which
		/// gives the same result only when the turns share one axis.
		/// </summary>
		Vector3 WorldEuler() { return _parent == null ? euler : _parent.WorldEuler() + euler; }

		public Vector3 localEulerAngles { get { return Normal(euler); } set { euler = value; } }
		public Vector3 eulerAngles
		{
			get { return Normal(WorldEuler()); }
			set { euler = _parent == null ? value : value - _parent.WorldEuler(); }
		}

		public Vector3 position
		{
			// Unlike Unity, no parent's localScale enters here: a child at local (1, 0, 0) under a
			// parent scaled by 2 still sits 1 unit from it.
			get { return _parent == null ? localPosition : _parent.position + Rotate(_parent.WorldEuler(), localPosition); }
			set { localPosition = _parent == null ? value : InverseRotate(_parent.WorldEuler(), value - _parent.position); }
		}

		public Vector3 forward { get { return Rotate(WorldEuler(), new Vector3(0, 0, 1)); } }

		public Vector3 InverseTransformDirection(Vector3 direction) { return InverseRotate(WorldEuler(), direction); }

		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 point)
		{
			Vector3 d = point - position;
			eulerAngles = new Vector3(-Mathf.Atan2(d.y, Mathf.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}

		static Vector3 Normal(Vector3 a) { return new Vector3(Wrap(a.x), Wrap(a.y), Wrap(a.z)); }
		static float Wrap(float angle) { angle %= 360; return angle < 0 ? angle + 360 : angle; }

		static Vector3 Rotate(Vector3 e, Vector3 v) { return Turn(Turn(Turn(v, 2, e.z), 0, e.x), 1, e.y); }
		static Vector3 InverseRotate(Vector3 e, Vector3 v) { return Turn(Turn(Turn(v, 1, -e.y), 0, -e.x), 2, -e.z); }

		/// <summary>Turns v about axis 0 (x), 1 (y) or 2 (z) by the given degrees.</summary>
		static Vector3 Turn(Vector3 v, int axis, float degrees)
		{
			float c = Mathf.Cos(degrees * Mathf.Deg2Rad), s = Mathf.Sin(degrees * Mathf.Deg2Rad);
			if (axis == 0) return new Vector3(v.x, v.y * c - v.z * s, v.y * s + v.z * c);
			if (axis == 1) return new Vector3(v.x * c + v.z * s, v.y, -v.x * s + v.z * c);
			return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public float magnitude { get { return Mathf.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }
		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static bool operator ==(Vector2 a, Vector2 b) { return a.x == b.x && a.y == b.y; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
		public override string ToString() { return string.Format("({0:F2}, {1:F2})", x, y); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color operator /(Color c, float d) { return new Color(c.r / d, c.g / d, c.b / d, c.a / d); }
		public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180), Rad2Deg = (float)(180 / Math.PI);
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static float Round(float f) { return (float)Math.Round(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static float Clamp01(float f) { return f < 0 ? 0 : f > 1 ? 1 : f; }
		public static float MoveTowards(float current, float target, float maxDelta)
		{
			return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		}
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}
}
