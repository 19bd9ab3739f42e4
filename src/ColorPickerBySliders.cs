/*
 * Each frame the three slider values become the color's red, green and blue channels, with alpha
 * fixed at 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorPickerBySliders : MonoBehaviour
{

    public Color color;
    public Slider redSlider;
    public Slider greenSlider;
    public Slider blueSlider;
    // Update is called once per frame
    public void Update()
    {
        color = new Color(redSlider.value, greenSlider.value, blueSlider.value);
    }
}
