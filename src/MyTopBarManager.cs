/*
 * Wires the optional back and coin shop buttons of a top bar. Back returns through
 * MyScreensLoader.GoBack and coin shop opens its dialog, each after a click sound.
 */
using UnityEngine;

public class MyTopBarManager : MonoBehaviour 
{
	public GameObject BackButton;
	public GameObject CoinShopButton;

	void Awake()
	{
		// Either button may be left unassigned, so the same script serves bars that lack one of
		// them.
		if (BackButton != null) 
		{
			UIEventListener.Get(BackButton).onClick = BackButtonOnClick;
		}
		if (CoinShopButton != null) 
		{
			UIEventListener.Get(CoinShopButton).onClick = CoinShopButtonOnClick;		
		}
	}

	void OnEnable()
	{
	}
	
	void BackButtonOnClick(GameObject receivedObj) {
		
		GameObject.Find ("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		GameObject.Find ("GameManager").GetComponent<MyScreensLoader>().GoBack();
	}
	
	void CoinShopButtonOnClick(GameObject receivedObj) {
		
		GameObject.Find ("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		
		GameObject.Find ("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.CoinShopDialogBox);
	}	
}
