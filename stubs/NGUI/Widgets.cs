// Stand-in for the NGUI UI plug-in's widgets (UIWidget, UISprite, UILabel, UISlider, UIPanel, UIInput):
// components that hold their state. Nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight
    }

    public int depth { get; set; }

    public float alpha { get; set; } = 1f;

    public Color color { get; set; } = Color.white;

    /// <summary>
    /// Nothing is drawn, so a widget has no native size to take.
    /// </summary>
    public void MakePixelPerfect()
    {
    }
}

public class UISprite : UIWidget
{
    public string spriteName { get; set; }

    public UIAtlas atlas { get; set; }

    /// <summary>
    /// Shows the named sprite of the atlas.
    /// </summary>
    public void SetAltasAndSprite(UIAtlas atlas, string spriteName)
    {
        this.atlas = atlas;
        this.spriteName = spriteName;
    }
}

public class UILabel : UIWidget
{
    public string text { get; set; } = "";
}

public class UIPanel : MonoBehaviour
{
    public float alpha { get; set; } = 1f;
}

public class UIInput : MonoBehaviour
{
}

public class UISlider : MonoBehaviour
{
    public delegate void OnValueChange(float val);

    private float _value = 1f;

    public OnValueChange onValueChange;

    /// <summary>
    /// The value, clamped to 0..1; a change is reported to onValueChange.
    /// </summary>
    public float sliderValue
    {
        get { return _value; }
        set
        {
            float clamped = Mathf.Clamp01(value);
            if (clamped == _value)
                return;
            _value = clamped;
            if (onValueChange != null)
                onValueChange(_value);
        }
    }
}
