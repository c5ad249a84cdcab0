/*
 * Always gives a message label the Korean font and material and raises it by fontSize ×
 * FONT_MESSAGE_KOREAN_Y_CHANGE from its Awake height, whatever the current language is. The work
 * runs on enable and on each OnLocalize.
 */
using UnityEngine;

public class MyLabel_Font_Message_Only_Korean : MonoBehaviour
{
	
	public bool Bold = false;
	private float initialY;
	
	
	/// <summary>
	/// Records the starting y once, so each later OnEnable places the label at the same offset from
	/// it instead of shifting it again.
	/// </summary>
	void Awake()
	{
		//GET INITIAL Y OF LABEL
        initialY = gameObject.transform.localPosition.y;  
	}
	
    // Use this for initialization
    void OnEnable()
    {
        UILabel thisLabel = gameObject.GetComponent<UILabel>(); 
		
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
    
    void OnLocalize()
    {
        OnEnable();
    }

}
