/*
 * Checks the camera, colour picker and grid directly. Axis input pans the camera and the scroll
 * wheel zooms it. A point on the saturation-value square sets the picked colour. Painting one grid
 * tile writes one pixel of the sprite's texture.
 */
using UnityEngine;
using Xunit;

public class ViewTests : GameTest
{
    [Fact]
    public void AxesPanTheCameraAndTheScrollWheelZoomsInNoFurtherThanSize1()
    {
        StartMap();
        Camera camera = Camera.main;
        float x = camera.transform.position.x;

        Do("axis Horizontal 1");
        // One frame of input moves the camera by moveSpeed times the frame time.
        Assert.Equal(x + camera.GetComponent<camMovement>().moveSpeed * Time.deltaTime, camera.transform.position.x, 3);
        Do("axis Horizontal 0", "axis Mouse ScrollWheel 0.2");
        Assert.Equal(7, camera.orthographicSize, 3);
        Do("wait 20");
        // The scroll axis stays at 0.2 through twenty frames, yet the size stops at 1.
        Assert.Equal(1, camera.orthographicSize);
    }

    [Fact]
    public void AClickOnTheSquareSetsSaturationAndValue()
    {
        StartMap();
        string screen = Do("slide HueSlider 0.5", "point SV 0.5 0.25");

        Assert.True(Find<colorPicker>().currColor == Color.HSVToRGB(0.5f, 0.5f, 0.25f));
        // Hue 0.5 gives (0.125, 0.25, 0.25); times 255 these round to 0x20, 0x40 and 0x40.
        Assert.Contains("Output: #204040", screen);
    }

    [Fact]
    public void SetTileColorChangesOneTileOfTheSpriteAndIgnoresTilesOffTheGrid()
    {
        gridSpawner grid = new GameObject("Grid").AddComponent<gridSpawner>();
        Do("wait 1");
        Sprite sprite = grid.GetComponent<SpriteRenderer>().sprite;
        grid.SetTileColor(2, 3, Color.HSVToRGB(0, 1, 1));
        // Column 10 lies off the grid, so this call changes nothing.
        grid.SetTileColor(10, 0, Color.HSVToRGB(0, 1, 1));

        Assert.Same(sprite, grid.GetComponent<SpriteRenderer>().sprite);
        Assert.True(sprite.texture.GetPixel(2, 3) == Color.HSVToRGB(0, 1, 1));
        // Pixel (3, 2) staying white shows that x and y were not swapped.
        Assert.True(sprite.texture.GetPixel(3, 2) == Color.white);
    }
}
