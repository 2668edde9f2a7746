/*
 * Builds a small HSV color picker from three generated textures: a 1×16 hue strip, a 16×16
 * saturation/value square for the current hue, and a 1×16 swatch filled with the picked color.
 * Start must run first, because the later calls write into the textures it creates. A
 * saturation/value pick and a hue slider change each recompute currColor, the value other code
 * reads as the chosen color, and repaint the swatch.
 */
using UnityEngine;
using UnityEngine.UI;

public class colorPicker : MonoBehaviour
{
    public float currHue;
    public float currSat;
    public float currVal;

    [SerializeField] private RawImage hueImage;
    [SerializeField] private RawImage satValImage;
    [SerializeField] private RawImage outputImage;
    [SerializeField] private Slider hueSlider;

    private Texture2D hueTexture;
    private Texture2D svTexture;
    private Texture2D outputTexture;

    [SerializeField] public Color currColor;
    void Start()
    {
        CreateHueImage();
        CreateSVImage();
        CreateOutputImage();
        UpdateOutput();
    }

    private void CreateHueImage() {
        hueTexture = new Texture2D(1, 16);
        hueTexture.wrapMode = TextureWrapMode.Clamp;
        hueTexture.name = "HueTexture";

        for (int i = 0; i < hueTexture.height; i++) {
            // Row i gets hue i/16, so the strip runs from 0 up to 15/16.
            hueTexture.SetPixel(0, i, Color.HSVToRGB((float)i / hueTexture.height, 1, 1));
        }

        hueTexture.Apply();
        currHue = 0;
        hueImage.texture = hueTexture;
    }

    private void CreateSVImage() {
        svTexture = new Texture2D(16, 16);
        svTexture.wrapMode = TextureWrapMode.Clamp;
        svTexture.name = "SVTexture";

        for (int y = 0; y < svTexture.height; y++) {
            for (int x = 0; x < svTexture.width; x++) {
                // x sets saturation and y sets value, each from 0 to 15/16; for example pixel (8,
                // 4) is saturation 0.5 and value 0.25.
                svTexture.SetPixel(x, y, Color.HSVToRGB(currHue, (float)x / svTexture.width, (float)y / svTexture.height));
            }
        }

        svTexture.Apply();
        // Saturation and value start at 0, so the first currColor is black whatever the hue.
        currSat = 0;
        currVal = 0;
        satValImage.texture = svTexture;
    }

    private void CreateOutputImage() {
        outputTexture = new Texture2D(1, 16);
        outputTexture.wrapMode = TextureWrapMode.Clamp;
        outputTexture.name = "OutputTexture";

        // Computes the same starting color as UpdateOutput, which Start calls right after this
        // anyway.
        Color currentColor = Color.HSVToRGB(currHue, currSat, currVal);

        for (int i = 0; i < outputTexture.height; i++) {
            outputTexture.SetPixel(0, i, currentColor);
        }

        outputTexture.Apply();
        outputImage.texture = outputTexture;
    }

    private void UpdateOutput() {
        currColor = Color.HSVToRGB(currHue, currSat, currVal);

        for (int i = 0; i < outputTexture.height; i++) {
            outputTexture.SetPixel(0, i, currColor);
        }

        outputTexture.Apply();
    }

    public void SetSV(float s, float v) {
        currSat = s;
        currVal = v;
        UpdateOutput();
    }

    public void UpdateSVImage() {
        // The square is redrawn for the new hue while currSat and currVal are kept, so currColor
        // changes hue but keeps the picked point.
        currHue = hueSlider.value;

        for (int y = 0; y < svTexture.height; y++) {
            for (int x = 0; x < svTexture.width; x++) {
                svTexture.SetPixel(x, y, Color.HSVToRGB(currHue, (float)x / svTexture.width, (float)y / svTexture.height));
            }

            svTexture.Apply();
            UpdateOutput();
        }
    }
}
