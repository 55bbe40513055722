/*
 * Extension methods that show or hide an Image by setting only its color alpha to 1 or 0, keeping
 * RGB unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public static class ImageUtils 
{
    public static void SetEnable(this Image img)
    {
        var color = img.color;
        color.a = 1;
        img.color = color;
    }

    public static void SetDisable(this Image img)
    {
        var color = img.color;
        color.a = 0;
        img.color = color;
    }
}
