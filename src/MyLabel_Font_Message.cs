/*
 * Sets a message label's font and vertical position for the current language. Korean gets the
 * Korean font and is raised in proportion to its font size; every other language gets the Latin
 * font at the original height. The work runs on enable and again on each OnLocalize.
 */
using UnityEngine;

public class MyLabel_Font_Message : MonoBehaviour
{
	
	public bool Bold = false;
	private float initialY;
	
	
	void Awake()
	{
		//GET INITIAL Y OF LABEL
        initialY = gameObject.GetComponent<UILabel>().transform.localPosition.y;  
	}
	
    // Use this for initialization
    void OnEnable()
    {
        UILabel thisLabel = gameObject.GetComponent<UILabel>(); 
		
		// With Korean and fontSize 30, the label sits 30 × 0.07 = 2.1 units above its Awake
		// position. Both branches build a two-argument Vector3, which sets local z to 0.
		if (Localization.language.Equals("Korean"))
        {
            //OBJECTS
            Font fnt = Resources.Load(MyGameConstants.FONT_MESSAGE_KOREAN, typeof(Font)) as Font;
            Material mat = Resources.Load(MyGameConstants.FONT_MESSAGE_KOREAN + "/Font Material", typeof(Material)) as Material;
            
		
            //CHANGE FONT			
			thisLabel.trueTypeFont = fnt; 
            thisLabel.material = mat; 
			
			if (Bold)
			{
				thisLabel.fontStyle = FontStyle.Bold;
			}
			else
			{
				thisLabel.fontStyle = FontStyle.Normal;
			}
			
			
			//CHANGE POSITION
			thisLabel.transform.localPosition = new Vector3(thisLabel.transform.localPosition.x, initialY + thisLabel.fontSize*MyGameConstants.FONT_MESSAGE_KOREAN_Y_CHANGE);
			
        }
        else
        {
            //OBJECTS
            Font fnt = Resources.Load(MyGameConstants.FONT_MESSAGE_LATIN, typeof(Font)) as Font;
            Material mat = Resources.Load(MyGameConstants.FONT_MESSAGE_LATIN + "/Font Material", typeof(Material)) as Material;
            
		
            //CHANGE FONT			
			thisLabel.trueTypeFont = fnt; 
            thisLabel.material = mat; 
			
			if (Bold)
			{
				thisLabel.fontStyle = FontStyle.Bold;
			} 
			else
			{
				thisLabel.fontStyle = FontStyle.Normal;
			}
			
			
			//CHANGE POSITION
			thisLabel.transform.localPosition = new Vector3(thisLabel.transform.localPosition.x, initialY);
        }
    }
    
    /// <summary>
    /// Rerunning OnEnable reapplies the font and position when the language changes, without the
    /// label being disabled.
    /// </summary>
    void OnLocalize()
    {
        OnEnable();
    }

}
