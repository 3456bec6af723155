// Stand-in for the Unity engine (not Unity's code): vectors and rotations with Unity's left-handed
// axes (x right, y up, z forward). System.Numerics does the arithmetic.
using System;
using N = System.Numerics;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float sqrMagnitude => x * x + y * y + z * z;

		public Vector3 normalized => sqrMagnitude == 0 ? this : this * (1 / MathF.Sqrt(sqrMagnitude));

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		internal N.Vector3 ToNumerics () => new N.Vector3(x, y, z);

		public override string ToString () => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Quaternion {
		public float x, y, z, w;

		public static readonly Quaternion identity = new Quaternion { w = 1 };

		static Quaternion From (N.Quaternion q) => new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W };

		N.Quaternion ToNumerics () => new N.Quaternion(x, y, z, w);

		/// <summary>Turns (0, 0, 1) to forward, keeping the up axis as near to (0, 1, 0) as it can.</summary>
		public static Quaternion LookRotation (Vector3 forward) {
			if (forward.sqrMagnitude == 0)
				return identity;
			var look = N.Vector3.Normalize(forward.ToNumerics());
			var right = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, look));
			var up = N.Vector3.Cross(look, right);
			return From(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(
				right.X, right.Y, right.Z, 0, up.X, up.Y, up.Z, 0, look.X, look.Y, look.Z, 0, 0, 0, 0, 1)));
		}

		/// <summary>The angle in degrees between two rotations.</summary>
		public static float Angle (Quaternion a, Quaternion b) {
			var dot = MathF.Min(MathF.Abs(N.Quaternion.Dot(a.ToNumerics(), b.ToNumerics())), 1);
			return dot > 0.999999f ? 0 : MathF.Acos(dot) * 2 * 180 / MathF.PI;
		}

		/// <summary>Turns from toward to by at most maxDegreesDelta.</summary>
		public static Quaternion RotateTowards (Quaternion from, Quaternion to, float maxDegreesDelta) {
			var angle = Angle(from, to);
			if (angle == 0)
				return to;
			return From(N.Quaternion.Slerp(from.ToNumerics(), to.ToNumerics(), MathF.Min(1, maxDegreesDelta / angle)));
		}

		public static Vector3 operator * (Quaternion rotation, Vector3 point) {
			var v = N.Vector3.Transform(point.ToNumerics(), rotation.ToNumerics());
			return new Vector3(v.X, v.Y, v.Z);
		}
	}
}
