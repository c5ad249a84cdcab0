/*
 * Backs one in-app ad entry in the list. Setting the order, name or description writes to a child
 * label, and setting the icon starts a download that fills the child texture when it finishes. The
 * URL is only stored, and MyInAppAdManager reads it when the entry is clicked.
 */
using UnityEngine;
using System.Collections;

public class MyInAppAdButtonManager : MonoBehaviour 
{
    private string _order;
    private string _icon;
    private string _name;
    private string _description;
    private string _url;
        
    
    public string appOrder
    {
        get { return _order; }
        set
        {
            _order = value;
			// Labels are picked by their position in GetComponentsInChildren order: 0 for order, 1
			// for name and 2 for description. The prefab's label hierarchy must keep that order.
			gameObject.GetComponentsInChildren<UILabel>()[0].text = _order; 
        }
    }
    
    public string appIcon
    {
        get { return _icon; }
        set
        {
            _icon = value;
            // Each assignment starts a separate download, and the texture is replaced when that
            // download finishes.
            StartCoroutine(ChangeIcon());
        }
    }
	
	public string appName
    {
        get { return _name; }
        set
        {
            _name = value;
			gameObject.GetComponentsInChildren<UILabel>()[1].text = _name; 
        }
    }
    
    public string appDescription
    {
        get { return _description; }
        set
        {
            _description = value;
			gameObject.GetComponentsInChildren<UILabel>()[2].text = _description; 
        }
    }
    
    /// <summary>
    /// Stored only; MyInAppAdManager reads it on click and opens it only if the scheme passes
    /// IsAppLinkScheme.
    /// </summary>
    public string appURL
    {
        get { return _url; }
        set
        {
            _url = value;
			
        }
    }
	
    private IEnumerator ChangeIcon()
    {
		
        string iconURL = "http://dratavan.example/icons/" + _icon;
        WWW www = new WWW(iconURL);
        yield return www;

        UITexture texture_icon = gameObject.GetComponentInChildren<UITexture>();
        texture_icon.mainTexture = www.texture;
    }
}
