// A stand-in for the Unity engine: textures, sprites and tilemaps as data; nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum TextureWrapMode { Repeat, Clamp }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
        public TextureWrapMode wrapMode;
    }

    public class Texture2D : Texture
    {
        readonly Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color) { pixels[Index(x, y)] = color; }
        public Color GetPixel(int x, int y) => pixels[Index(x, y)];

        /// <summary>Unity uploads the pixels to the GPU here; there is no GPU to upload to.</summary>
        public void Apply() { }

        int Index(int x, int y) => Wrap(y, height) * width + Wrap(x, width);
        int Wrap(int v, int n) => wrapMode == TextureWrapMode.Clamp ? Math.Clamp(v, 0, n - 1) : (v % n + n) % n;
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        /// <summary>
        /// The pivot argument is dropped here. Unity's sprite keeps it.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect };
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.Tilemaps
{
    public class TileBase : Object { }

    public class Tile : TileBase { }

    /// <summary>
    /// Cells one world unit square from the origin, with no depth, so every world z is cell z 0;
    /// a tile's colour starts white.
    /// </summary>
    public class Tilemap : Component
    {
        readonly Dictionary<Vector3Int, Color> cells = new Dictionary<Vector3Int, Color>();

        /// <summary>
        /// Any tile, even null, adds a white cell here. Unity removes the tile when it is given
        /// null.
        /// </summary>
        public void SetTile(Vector3Int position, TileBase tile) { cells[position] = Color.white; }
        public bool HasTile(Vector3Int position) => cells.ContainsKey(position);
        public Color GetColor(Vector3Int position) => cells.TryGetValue(position, out Color color) ? color : Color.white;

        public void SetColor(Vector3Int position, Color color)
        {
            if (HasTile(position)) cells[position] = color;
        }

        /// <summary>
        /// The tilemap's transform and its grid's cell size are ignored here. Unity applies both.
        /// </summary>
        public Vector3Int WorldToCell(Vector3 worldPosition) =>
            new Vector3Int((int)MathF.Floor(worldPosition.x), (int)MathF.Floor(worldPosition.y), 0);

        public BoundsInt cellBounds
        {
            get
            {
                if (cells.Count == 0) return new BoundsInt();
                var min = new Vector3Int(cells.Keys.Min(p => p.x), cells.Keys.Min(p => p.y), cells.Keys.Min(p => p.z));
                var max = new Vector3Int(cells.Keys.Max(p => p.x), cells.Keys.Max(p => p.y), cells.Keys.Max(p => p.z));
                return new BoundsInt(min, new Vector3Int(max.x - min.x + 1, max.y - min.y + 1, max.z - min.z + 1));
            }
        }
    }
}
