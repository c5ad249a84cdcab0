/*
 * Sets a label's font, material and style to a Korean or a Latin font, depending on the current
 * language, each time the object is enabled or localized. The Korean branch also raises or lowers
 * the label in proportion to its font size.
 */
using UnityEngine;

public class MyLabel_Font_Other : MonoBehaviour {
	public bool Bold = false;
	
	private float initialY = 0;
	
	void Awake()
	{
		// Stored once, before any shift is applied, so repeated OnEnable calls always offset from
		// the same base instead of piling up.
		initialY = gameObject.transform.localPosition.y;
	}
	
	void OnEnable ()
	{
		UILabel uiLabel = gameObject.GetComponent<UILabel>();

		if (Localization.language.Equals("Korean"))
		{
			Font font = Resources.Load(MyGameConstants.FONT_OTHER_KOREAN,typeof(Font)) as Font;
			// The material is expected in a "Font Material" entry under the font's own resource
			// path.
			Material mat = Resources.Load(MyGameConstants.FONT_OTHER_KOREAN + "/Font Material",typeof(Material)) as Material;
			uiLabel.trueTypeFont = font;
			uiLabel.material = mat;
			
			if (Bold)
				uiLabel.fontStyle = FontStyle.Bold;
			else
				uiLabel.fontStyle = FontStyle.Normal;
			
			// For example, a fontSize of 30 with a factor of 0.1 puts y at initialY + 3. The
			// two-argument Vector3 sets z to 0.
			uiLabel.transform.localPosition = new Vector3(uiLabel.transform.localPosition.x,
					initialY + (uiLabel.fontSize * MyGameConstants.FONT_OTHER_KOREAN_Y_CHANGE));
		}
		else
		{
			Font font = Resources.Load(MyGameConstants.FONT_OTHER_LATIN,typeof(Font)) as Font;
			Material mat = Resources.Load(MyGameConstants.FONT_OTHER_LATIN + "/Font Material",typeof(Material)) as Material;
			uiLabel.trueTypeFont = font;
			uiLabel.material = mat;
			
			if (Bold)
				uiLabel.fontStyle = FontStyle.Bold;
			else
				uiLabel.fontStyle = FontStyle.Normal;
			
			uiLabel.transform.localPosition = new Vector3(uiLabel.transform.localPosition.x,
			                                              initialY);
		}
	}

	/// <summary>
	/// Re-running OnEnable makes a language change pick the matching font without re-enabling the
	/// label.
	/// </summary>
	void OnLocalize ()
	{
		OnEnable ();
	}
}
