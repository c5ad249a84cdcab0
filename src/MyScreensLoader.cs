using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Opens and closes the screens and dialog boxes under "UI Root/Camera". Keeps the history of
/// screens for GoBack, and for each screen in it the dialog boxes opened over it.
/// </summary>
public class MyScreensLoader : MonoBehaviour {
	
	public UILabel ToastLabel;
	
	/// <summary>
	/// Set by a screen while it animates; GoBack does nothing until it is cleared.
	/// </summary>
	[HideInInspector]
	public bool IsBusyCurrentScreenByScreen = false;
	
	private string pathScreens = "/UI Root/Camera";
	private float toastTime = 2f;
	
	private List<MyScreensEnum> screensHistory = new List<MyScreensEnum>();
	private List<List<MyScreensEnum>> dialogBoxesHistory = new List<List<MyScreensEnum>>();
	private int toastNumber = 0;
	
	public void StartInterface()
	{
		foreach (Transform child in GameObject.Find(pathScreens).transform)
		{
			child.gameObject.SetActive(false);
		}
		OpenSpecificScreen(MyScreensEnum.StartScreen);
	}
	
	/// <summary>
	/// Hides the open screen with its dialog boxes and shows the new one. The start screen starts the
	/// history again.
	/// </summary>
	public void OpenSpecificScreen(MyScreensEnum screen)
	{
		if (screensHistory.Count > 0)
		{
			HideCurrentScreen();
		}
		if (screen == MyScreensEnum.StartScreen)
		{
			screensHistory.Clear();
			dialogBoxesHistory.Clear();
		}
		screensHistory.Add(screen);
		dialogBoxesHistory.Add(new List<MyScreensEnum>());
		ShowScreen(screen);
	}
	
	public void OpenDialogBox(MyScreensEnum dialogBox)
	{
		dialogBoxesHistory[dialogBoxesHistory.Count - 1].Add(dialogBox);
		ShowScreen(dialogBox);
	}
	
	/// <summary>
	/// Closes the top dialog box, or else goes back to the previous screen.
	/// </summary>
	public void GoBack()
	{
		if (IsBusyCurrentScreenByScreen)
		{
			return;
		}
		
		List<MyScreensEnum> dialogBoxes = dialogBoxesHistory[dialogBoxesHistory.Count - 1];
		if (dialogBoxes.Count > 0)
		{
			MyScreensEnum dialogBox = dialogBoxes[dialogBoxes.Count - 1];
			dialogBoxes.RemoveAt(dialogBoxes.Count - 1);
			FindScreen(dialogBox).SetActive(false);
		}
		else if (screensHistory.Count > 1)
		{
			HideCurrentScreen();
			screensHistory.RemoveAt(screensHistory.Count - 1);
			dialogBoxesHistory.RemoveAt(dialogBoxesHistory.Count - 1);
			FindScreen(screensHistory[screensHistory.Count - 1]).SetActive(true);
		}
	}
	
	public void OpenToastMessage(string message)
	{
		toastNumber++;
		ToastLabel.text = message;
		ToastLabel.gameObject.SetActive(true);
		StartCoroutine(HideToast(toastNumber));
	}
	
	/// <summary>
	/// A newer toast keeps the label for its own full time.
	/// </summary>
	private IEnumerator HideToast(int number)
	{
		yield return new WaitForSeconds(toastTime);
		if (number == toastNumber)
		{
			ToastLabel.gameObject.SetActive(false);
		}
	}
	
	private void HideCurrentScreen()
	{
		foreach (MyScreensEnum dialogBox in dialogBoxesHistory[dialogBoxesHistory.Count - 1])
		{
			FindScreen(dialogBox).SetActive(false);
		}
		dialogBoxesHistory[dialogBoxesHistory.Count - 1].Clear();
		FindScreen(screensHistory[screensHistory.Count - 1]).SetActive(false);
	}
	
	/// <summary>
	/// Every screen or dialog box opened counts toward the interstitial, which shows once every
	/// ADMOB_NUMBER_SCREENS_FOR_INTERSTITIAL of them.
	/// </summary>
	private void ShowScreen(MyScreensEnum screen)
	{
		FindScreen(screen).SetActive(true);
		
		int countForInterstitial = MyPlayerPrefsManager.loadCountForInterstitial() + 1;
		if (countForInterstitial >= MyGameConstants.ADMOB_NUMBER_SCREENS_FOR_INTERSTITIAL)
		{
			countForInterstitial = 0;
			GameObject.Find("AdNetworkSelectManager").GetComponent<MyAdNetworkSelectManager>().ShowInterstitial();
		}
		MyPlayerPrefsManager.saveCountForInterstitial(countForInterstitial);
	}
	
	/// <summary>
	/// Closed screens are inactive, and GameObject.Find skips inactive objects, so they are looked up
	/// among the camera's children.
	/// </summary>
	private GameObject FindScreen(MyScreensEnum screen)
	{
		return GameObject.Find(pathScreens).transform.Find(screen.ToString()).gameObject;
	}
}
