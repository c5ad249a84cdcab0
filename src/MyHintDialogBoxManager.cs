/*
 * Drives a hint confirmation dialog built with NGUI. Setting HintType shows the matching icon, and
 * setting TitleText or MessageText writes straight to their labels. OK and Cancel both play a
 * click sound, call GoBack on MyScreensLoader, and then report true or false through
 * dialogBoxDelegate. A shared clickDisabled flag, cleared in OnEnable, lets only one click act
 * each time the dialog is enabled.
 */
using UnityEngine;

public class MyHintDialogBoxManager : MonoBehaviour
{
	
	
	public delegate void DialogBoxResultDelegate (bool response);
	
	/// <summary>
	/// Invoked with true for OK and false for Cancel; if it is left null, the buttons still play
	/// the sound and go back.
	/// </summary>
	public DialogBoxResultDelegate dialogBoxDelegate;
	
	//######################
	//OBJECTS
	//######################
    public UISprite SolveHintIcon;
    public UISprite ShowLetterHintIcon;
    public UISprite RemoveLetterHintIcon;
	
	
	//######################
	//MYHINTENUM
	//######################
	private MyHintEnum _HintType;    
    /// <summary>
    /// Setting the type shows exactly one of the three icons and hides the other two, so all three
    /// icon fields must be assigned. A value matched by no case leaves the icons as they were.
    /// </summary>
    public MyHintEnum HintType
    {
        get { return _HintType; }
        set 
        { 
            _HintType = value; 
            
            switch (_HintType)
            {
                case MyHintEnum.HINT_SOLVE_QUESTION:
                    
                    SolveHintIcon.enabled = true;
                    ShowLetterHintIcon.enabled = false;
                    RemoveLetterHintIcon.enabled = false;
                    
                    break;
                
                case MyHintEnum.HINT_SHOW_LETTER:
                    
                    SolveHintIcon.enabled = false;
                    ShowLetterHintIcon.enabled = true;
                    RemoveLetterHintIcon.enabled = false;
                    
                    break;
                
                case MyHintEnum.HINT_REMOVE_LETTER:
                    
                    SolveHintIcon.enabled = false;
                    ShowLetterHintIcon.enabled = false;
                    RemoveLetterHintIcon.enabled = true;
                    
                    break;
                
              
            }   
        }
    }
	
	
	
	//######################
	//OK BUTTON
	//######################
	public GameObject OkButton;
	
	
	
	//######################
	//CANCEL BUTTON
	//######################
	public GameObject CancelButton;
	
	
	
	//######################
	//TITLE LABEL
	//######################
	public UILabel UILabelTitle;
	private string _TitleText;
	
	public string TitleText
	{
		get { return _TitleText;	}
		// The value is also written to UILabelTitle, which must be assigned before this setter is
		// used.
		set 
		{ 
			_TitleText = value;
			UILabelTitle.text = _TitleText;
		}
	}

	
	
	
	//######################
	//MESSAGE LABEL
	//######################
	public UILabel UILabelMessage;
	private string _MessageText;
	
	public string MessageText
	{
		get { return _MessageText;	}
		set 
		{ 
			_MessageText = value;
			UILabelMessage.text = _MessageText;
		}
	}
	
	
	
	
	//######################
	//OTHERS
	//######################
	private bool clickDisabled;
	
	
	
	//######################
	//AWAKE
	//######################	
	void Awake()
	{
        // Clicks stay disabled from Awake until OnEnable clears the flag, so the handlers act only
        // once the dialog has been enabled.
        clickDisabled = true; 
		
		
        if (OkButton != null)
        {
            // Assigning onClick replaces any handler already on the button instead of adding to
            // it.
            UIEventListener.Get(OkButton).onClick = OkButtonOnClick;
        }
        
        
        if (CancelButton != null)
        {
            UIEventListener.Get(CancelButton).onClick = CancelButtonOnClick;
        }
		
		
	}
	
	
	//######################
	//ONENABLE
	//######################
	void OnEnable()
	{
		clickDisabled = false;
		
	}
	
	
	//######################
	//OK BUTTON
	//######################
	void OkButtonOnClick(GameObject go)
	{		
		if (clickDisabled)
		{
			return;
		}
		
		// After the first click, both buttons ignore input until the dialog is enabled again,
		// which blocks double confirmation.
		clickDisabled = true;
		 
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
			
		// GoBack is called before the delegate, so the caller's callback runs after the navigation
		// request.
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().GoBack();
		
		if (dialogBoxDelegate != null)
		{					
				dialogBoxDelegate(true);	
		}
		
		
		
		
	}

	
	
	//######################
	//CANCEL BUTTON
	//######################
	void CancelButtonOnClick(GameObject go)
	{
        
		if (clickDisabled)
		{
			return;
		}
		
		clickDisabled = true;
	
		
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().GoBack();

		
		if (dialogBoxDelegate != null)
		{					
				dialogBoxDelegate(false);	
		}



	}

}
