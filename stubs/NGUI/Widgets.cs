// Stand-in for NGUI (UI library): the widgets, which only keep the values the game gives them (nothing is drawn).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public struct AnchorPoint { public Transform target; }

	public int height;
	public Color color = new Color(1, 1, 1, 1);
	public AnchorPoint leftAnchor, rightAnchor;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	public string text;
	public int fontSize;
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

public class UIImageButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UIProgressBar : MonoBehaviour
{
	public float value;
}

public class UIScrollBar : UIProgressBar
{
}

public class UIScrollView : MonoBehaviour
{
}
