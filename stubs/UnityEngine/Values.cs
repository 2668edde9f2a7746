// A stand-in for the Unity engine: vectors, rectangles, integer bounds and colours.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// == on these record structs compares fields exactly, unlike Unity, whose Vector2 and Vector3
    /// treat nearly equal vectors as equal.
    /// </summary>
    public record struct Vector2(float x, float y);

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public record struct Vector3Int(int x, int y, int z);

    public record struct Rect(float x, float y, float width, float height);

    public record struct BoundsInt(Vector3Int position, Vector3Int size)
    {
        /// <summary>Every cell, x fastest, then y, then z.</summary>
        public IEnumerable<Vector3Int> allPositionsWithin
        {
            get
            {
                for (int z = position.z; z < position.z + size.z; z++)
                    for (int y = position.y; y < position.y + size.y; y++)
                        for (int x = position.x; x < position.x + size.x; x++)
                            yield return new Vector3Int(x, y, z);
            }
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1);

        /// <summary>Hue, saturation and value from 0 to 1; hue 1 wraps round to 0.</summary>
        public static Color HSVToRGB(float H, float S, float V)
        {
            float sector = (H - MathF.Floor(H)) * 6;
            int i = (int)sector;
            float f = sector - i, p = V * (1 - S), q = V * (1 - S * f), t = V * (1 - S * (1 - f));
            switch (i)
            {
                case 0: return new Color(V, t, p);
                case 1: return new Color(q, V, p);
                case 2: return new Color(p, V, t);
                case 3: return new Color(p, q, V);
                case 4: return new Color(t, p, V);
                default: return new Color(V, p, q);
            }
        }

        /// <summary>Colours this close count as equal.</summary>
        public static bool operator ==(Color lhs, Color rhs)
        {
            float dr = lhs.r - rhs.r, dg = lhs.g - rhs.g, db = lhs.b - rhs.b, da = lhs.a - rhs.a;
            // Unity's Color equality also uses a small threshold on the squared difference, but a
            // tighter one than the 1e-9 used here.
            return dr * dr + dg * dg + db * db + da * da < 1e-9f;
        }

        public static bool operator !=(Color lhs, Color rhs) => !(lhs == rhs);
        public override bool Equals(object other) => other is Color color && this == color;
        public override int GetHashCode() => HashCode.Combine(r, g, b, a);
    }
}
