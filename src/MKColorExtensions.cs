/*
 * Scales a color's RGB channels by a factor and leaves alpha untouched; 0.5 halves each channel,
 * and factors above 1 can push channels past 1.
 */
using UnityEngine;

public class MKColorExtensions {
    public static Color brightnessColor(Color color, float brightness)
    {
        return new Color(color.r * brightness, color.g * brightness, color.b * brightness, color.a);
    }
}
