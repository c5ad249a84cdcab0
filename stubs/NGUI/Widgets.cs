// Stand-in for the NGUI UI kit's widgets: UIEventListener, UIWidget, UILabel, UISprite, UITexture, UIButton,
// UIScrollBar, and the layouts UIGrid (rows) and UITable (one row). Only what src/ calls.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go)
	{
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}
}

public class UIWidget : MonoBehaviour
{
}

public class UILabel : UIWidget
{
	public string text = "";
	public Font trueTypeFont;
	public Material material;
	public FontStyle fontStyle = FontStyle.Normal;
	public int fontSize = 40;
}

public class UISprite : UIWidget
{
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UIScrollBar : MonoBehaviour
{
	public float value;
}

public class UIGrid : MonoBehaviour
{
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	// Active children in child order, in rows of maxPerLine (0: one row).
	public void Reposition()
	{
		int i = 0;
		foreach (Transform child in transform)
		{
			if (child.gameObject.activeSelf)
			{
				int col = maxPerLine > 0 ? i % maxPerLine : i;
				int row = maxPerLine > 0 ? i / maxPerLine : 0;
				child.localPosition = new Vector3(col * cellWidth, -row * cellHeight, 0f);
				i++;
			}
		}
	}
}

public class UITable : MonoBehaviour
{
	// Active children in one row, each 100 units wide at scale one.
	public void Reposition()
	{
		float x = 0f;
		foreach (Transform child in transform)
		{
			if (child.gameObject.activeSelf)
			{
				child.localPosition = new Vector3(x, 0f, 0f);
				x += 100f * child.localScale.x;
			}
		}
	}
}
