/*
 * Runs a message dialog whose close button plays a click, goes back one screen and then calls an
 * optional result callback. A flag blocks further clicks from the first click until the dialog is
 * enabled again.
 */
using UnityEngine;

public class MyMessageDialogBoxManager : MonoBehaviour {
    public GameObject CloseButton;

    string _MessageText;
    public string MessageText
    {
        get { return _MessageText; }
        set { 
            _MessageText = value;
            // UILabelMessage must be assigned before this is set.
            UILabelMessage.text = _MessageText;
        }
    }

    private bool clickDisabled;

    public UILabel UILabelMessage;

    public delegate void DialogBoxResultDelegate();
    public DialogBoxResultDelegate dialogBoxDelegate;
	
	void Awake()
    {
        // Clicks stay blocked until OnEnable clears the flag.
        clickDisabled = true;

        if (CloseButton != null) {
            UIEventListener.Get(CloseButton).onClick = CloseButtonOnClick;
        }
    }
	
	void OnEnable()
    {
        clickDisabled = false;
    }

    void CloseButtonOnClick(GameObject go)
    {
        if (clickDisabled)
            return;
        // Set before the calls below, so a double tap runs GoBack and the callback only once.
        clickDisabled = true;

        GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().GoBack();

		if (dialogBoxDelegate != null)
			dialogBoxDelegate();
    }
}
