/*
 * Applies the same per-language font switch to title labels, using the title font paths and their
 * own Korean height factor. The base height is recorded in Awake, and OnEnable or OnLocalize
 * re-apply the whole setup from it.
 */
using UnityEngine;

public class MyLabel_Font_Title : MonoBehaviour {
	public bool Bold = false;

	private float initialY = 0;
	
	void Awake()
	{
		// Taken in Awake so both branches of OnEnable position the label relative to its authored
		// height.
		initialY = gameObject.transform.localPosition.y;
	}
	
	void OnEnable ()
	{
		UILabel uiLabel = gameObject.GetComponent<UILabel>();

		if (Localization.language.Equals("Korean"))
		{
			Font font = Resources.Load(MyGameConstants.FONT_TITLE_KOREAN,typeof(Font)) as Font;
			// Font and material are loaded as a pair from the same base path; a missing asset
			// yields null.
			Material mat = Resources.Load(MyGameConstants.FONT_TITLE_KOREAN + "/Font Material",typeof(Material)) as Material;
			uiLabel.trueTypeFont = font;
			uiLabel.material = mat;

			if (Bold)
				uiLabel.fontStyle = FontStyle.Bold;
			else
				uiLabel.fontStyle = FontStyle.Normal;
			
			uiLabel.transform.localPosition = new Vector3(uiLabel.transform.localPosition.x,
					initialY + (uiLabel.fontSize * MyGameConstants.FONT_TITLE_KOREAN_Y_CHANGE));
		}
		else
		{
			Font font = Resources.Load(MyGameConstants.FONT_TITLE_LATIN,typeof(Font)) as Font;
			Material mat = Resources.Load(MyGameConstants.FONT_TITLE_LATIN + "/Font Material",typeof(Material)) as Material;
			uiLabel.trueTypeFont = font;
			uiLabel.material = mat;

			if (Bold)
				uiLabel.fontStyle = FontStyle.Bold;
			else
				uiLabel.fontStyle = FontStyle.Normal;

			// Restores the exact base height, which undoes any earlier Korean offset when the
			// language switches back.
			uiLabel.transform.localPosition = new Vector3(uiLabel.transform.localPosition.x,
			                                              initialY);
		}
	}
	
	void OnLocalize ()
	{
		OnEnable ();
	}
}
