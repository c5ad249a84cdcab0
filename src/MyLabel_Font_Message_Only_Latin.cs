/*
 * Always gives a message label the Latin font, its material and the Bold style, on enable and on
 * each OnLocalize, whatever the current language is. Its position is left unchanged.
 */
using UnityEngine;

public class MyLabel_Font_Message_Only_Latin : MonoBehaviour
{
	
	public bool Bold = false;
	
	
    // Use this for initialization
    void OnEnable()
    {
        UILabel thisLabel = gameObject.GetComponent<UILabel>(); 
		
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
    }
    
    /// <summary>
    /// Reapplies the Latin font on a language change, even when the new language is Korean.
    /// </summary>
    void OnLocalize()
    {
        OnEnable();
    }

}
