/*
 * Fills the in-app ad screen each time it is enabled. Old entry buttons are cleared first. If the
 * device is reachable, a coroutine posts platform and language to the ad endpoint, and showAd then
 * builds one button per four '|'-separated fields. Otherwise the verify-internet label is shown.
 * Clicking an entry opens its URL only for http, https or market schemes, and resuming the app
 * restarts the whole load.
 */
using UnityEngine;
using System.Collections;

public class MyInAppAdManager : MonoBehaviour 
{    
    public GameObject LblAdOrder_Prefab;
    public GameObject lbl_verifyInternet;
    public GameObject lbl_loading;
    public GameObject BackButton;

    
    void Awake()
	{
		
        if (BackButton != null)
        {
            UIEventListener.Get(BackButton).onClick = BackButtonOnClick;
        }
		
	}
	
    void OnEnable()
    {
		
        // Old buttons are removed first, so re-enabling or resuming does not stack a second list
        // on top of the first.
        DestroyInAppAdButtons();

        if (IsThereInternetConnection() == true)  
        {
            lbl_verifyInternet.SetActive(false); 
            lbl_loading.SetActive(true); 
            
            StartCoroutine(loadAdsNew());
        }
        else
        {
            lbl_verifyInternet.SetActive(true); 
            lbl_loading.SetActive(false);
        }
    }
    
    void OnApplicationPause(bool pause)
    {
        if (!pause)
        {
            // Resuming stops a download still running, then reloads the list and checks the
            // connection again.
            StopAllCoroutines();
            OnEnable();
        }
    }
	
	
    private void DestroyInAppAdButtons()
    {
        GameObject container_GO = GameObject.Find("/UI Root/Camera/InAppAdScreen/Scrollview/Grid");
        // The loop always takes child 0, so it ends only because NGUITools.Destroy takes each
        // child out of the grid at once.
        while (container_GO.transform.childCount > 0)
        {
            NGUITools.Destroy(container_GO.transform.GetChild(0).gameObject);
        }       
        container_GO.GetComponent<UIGrid>().Reposition();
    }
	
	
	//##########################
	//AD BUTTONS
	//##########################
	private void BackButtonOnClick(GameObject receivedObj) 
    {
        GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
        GameObject.Find("GameManager").GetComponent<MyScreensLoader>().GoBack();    
    }
    
    private IEnumerator loadAdsNew()
    {
        WWWForm form = new WWWForm();
        form.AddField("platform", MyGameConstants.IN_APP_AD_PLATFORM);
		form.AddField("language", Localization.language);
        
        WWW InAppAdData = new WWW(MyGameConstants.IN_APP_AD_URL, form);
        yield return InAppAdData;
		
		//LOADING - HIDE
		lbl_loading.SetActive(false);
		
        // The loading label is hidden on both outcomes; an error shows the verify-internet label
        // and leaves the list empty.
        if (InAppAdData.error != null)
        {
            Debug.Log(InAppAdData.error);
            //VERIFY INTERNET  - SHOW
            lbl_verifyInternet.SetActive(true); 
        }
        else
        {
            showAd(InAppAdData.text);
        }
        
    }
    
    private void showAd(string adString)
    {
        GameObject container_GO = GameObject.Find("/UI Root/Camera/InAppAdScreen/Scrollview/Grid");
        
        string[] props;        
        // The reply is a flat list with four fields per app: name, description, icon file and URL.
        props = adString.Split(new char[] { '|' });
        
        // Integer division drops any incomplete group. Nine fields give 2 apps and the ninth field
        // is ignored, while an empty reply splits to one field and gives 0 apps.
        int numApps = props.Length / 4;
        
        for (int i = 0; i < numApps; i++)
        {
            GameObject newLabel = NGUITools.AddChild(container_GO, LblAdOrder_Prefab);
            newLabel.name = (MyGameConstants.PREFIX_IP_APP_AD_ID + i).ToString();
                        
            MyInAppAdButtonManager thisButtonManager = newLabel.GetComponent<MyInAppAdButtonManager>();
            
            thisButtonManager.appOrder = (i + 1).ToString();
			thisButtonManager.appName = props[4 * i];
            // A literal <br> in the description becomes a line break in the label.
            thisButtonManager.appDescription = props[4 * i + 1].Replace("<br>", "\n");
            thisButtonManager.appIcon = props[4 * i + 2];
            thisButtonManager.appURL = props[4 * i + 3];
            
            UIEventListener.Get(newLabel).onClick = AdButtonOnClick;
		
        }
       
        // The grid is repositioned only after every button is added, and the scroll bar is then
        // set back to 0.
        container_GO.GetComponent<UIGrid>().Reposition();
        
        GameObject scrollview_GO = GameObject.Find("/UI Root/Camera/InAppAdScreen/Scrollview");
        scrollview_GO.GetComponent<UIScrollBar>().value = 0;
	    
    }
    
	private void AdButtonOnClick(GameObject ReceivedGO) 
    {
		
		
        GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
        string appURL = ReceivedGO.GetComponent<MyInAppAdButtonManager>().appURL;
        if (IsAppLinkScheme(appURL))
        {
            Application.OpenURL(appURL);
        }
    }

    private bool IsAppLinkScheme(string url)
    {
        System.Uri uri;
        if (string.IsNullOrEmpty(url) || !System.Uri.TryCreate(url.Trim(), System.UriKind.Absolute, out uri))
        {
            return false;
        }
        string scheme = uri.Scheme.ToLowerInvariant();
        return scheme == "http" || scheme == "https" || scheme == "market";
    }

    
	
	
	//##########################
	//CHECK FOR INTERNET
	//##########################
	private bool IsThereInternetConnection()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            return true;    
        }
        return false;
    }
	
}
