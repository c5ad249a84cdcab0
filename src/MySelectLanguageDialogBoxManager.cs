using UnityEngine;

/// <summary>
/// One button per entry of AVAILABLE_LANGUAGES, named after its language. A click switches the
/// language, saves it and closes the dialog.
/// </summary>
public class MySelectLanguageDialogBoxManager : MonoBehaviour {
	
	public GameObject LanguageButton_Prefab;
	public GameObject GridLanguages;
	
	void Awake()
	{
		foreach (string language in MyGameConstants.AVAILABLE_LANGUAGES)
		{
			GameObject newButton = NGUITools.AddChild(GridLanguages, LanguageButton_Prefab);
			newButton.name = language;
			UIEventListener.Get(newButton).onClick = LanguageButtonOnClick;
		}
		GridLanguages.GetComponent<UIGrid>().Reposition();
	}
	
	void LanguageButtonOnClick(GameObject receivedGO)
	{
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		
		Localization.language = receivedGO.name;
		MyPlayerPrefsManager.saveLanguage(receivedGO.name);
		
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().GoBack();
	}
}
