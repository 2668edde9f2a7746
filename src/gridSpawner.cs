using UnityEngine;

/// <summary>
/// Keeps a width x height colour grid and shows it as a single sprite, one pixel per tile.
/// </summary>
public class gridSpawner : MonoBehaviour
{
    public int width = 10;
    public int height = 10;
    public Color defaultColor = Color.white;

    private Color[,] tileColors;

    private SpriteRenderer gridSpriteRenderer;
    // Start is called before the first frame update
    void Start()
    {
        tileColors = new Color[width, height];

        for (int x = 0; x < width; x++){
            for (int y = 0; y < height; y++){
                tileColors[x, y] = defaultColor;
            }
        }

        gridSpriteRenderer = gameObject.AddComponent<SpriteRenderer>();
        UpdateGridSprite();
    }

    /// <summary>
    /// Makes the texture and sprite on the first call and reuses them after, so each single-tile
    /// change rewrites the whole grid's pixels but allocates nothing.
    /// </summary>
    public void UpdateGridSprite()
    {
        // The pivot at (0.5, 0.5) centres the grid on this object.
        if (gridSpriteRenderer.sprite == null)
        {
            gridSpriteRenderer.sprite = Sprite.Create(new Texture2D(width, height), new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
        }
        Texture2D gridTexture = gridSpriteRenderer.sprite.texture;

        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height; y++)
            {
                gridTexture.SetPixel(x, y, tileColors[x, y]);
            }
        }

        gridTexture.Apply();

        gridSpriteRenderer.transform.localScale = new Vector3(1, 1, 1);
    }

    public void SetTileColor(int x, int y, Color color)
    {
        // Coordinates outside the grid are silently ignored.
        if (x >= 0 && x < width && y >= 0 && y < height)
        {
            tileColors[x, y] = color;
            UpdateGridSprite();
        }
    }
}
