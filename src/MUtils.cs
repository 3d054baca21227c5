/*
 * Converts the main orthographic camera's view into the screen's width and height in world units.
 */
using UnityEngine;

//辅助类
public class MUtils
{
    private MUtils()
    {
    }
    // 获取屏幕真实的宽度（单位是世界的距离）
    public static float GetScreenWidthOfWorld()
    {
        float h = GetScreenHeightOfWorld();

        // Example: orthographicSize 5 gives height 10, and a 1920x1080 screen gives width
        // 10*1920/1080, about 17.8.
        return h * Screen.width / Screen.height;
    }

    // 获取屏幕真实的高度（单位是世界的距离）
    public static float GetScreenHeightOfWorld()
    {
        return Camera.main.orthographicSize * 2;
    }
}
