// Stand-in for the NGUI plug-in's widgets (not NGUI): labels and sprites keep what the scripts
// set and draw nothing.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text { get; set; } = "";
}

public class UISprite : MonoBehaviour
{
    float fill = 1;

    public string spriteName { get; set; }
    public Color color { get; set; } = Color.white;
    public float fillAmount { get { return fill; } set { fill = value < 0 ? 0 : value > 1 ? 1 : value; } }
}

public class UI2DSprite : MonoBehaviour
{
    public Sprite sprite2D { get; set; }
}

public static class NGUITools
{
    /// <summary>An integer from min to max, both included.</summary>
    public static int RandomRange(int min, int max) { return min >= max ? min : Random.Range(min, max + 1); }
}
