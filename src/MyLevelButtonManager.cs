/*
 * Drives a level-select button's text, picture and solved checkmark. Each property setter stores
 * the value and immediately pushes it into the matching child widget, so no refresh call is
 * needed.
 */
using UnityEngine;

public class MyLevelButtonManager : MonoBehaviour {
    public UISprite checkImage;

    string _LevelText;
    public string LevelText
    {
        get { return _LevelText; }
        set
        {
            _LevelText = value;
            ChangeLevelText();
        }
    }

    string _Image;
    public string Image
    {
        get { return _Image; }
        set
        {
            _Image = value;
            ChangeImage();
        }
    }   

    bool _IsSolvedLevel = false;
    public bool IsSolvedLevel
    {
        get { return _IsSolvedLevel; }
        set
        {
            _IsSolvedLevel = value;
            ChangeIsSolvedLevel();
        }
    }
	
    void ChangeLevelText()
    {
        // Writes to the first UILabel found in this object's hierarchy.
        gameObject.GetComponentInChildren<UILabel>().text = _LevelText;
    }

    void ChangeIsSolvedLevel()
    {
        // The checkmark is shown or hidden by enabling the sprite, not by deactivating its object.
        checkImage.enabled = _IsSolvedLevel;
    }

    void ChangeImage()
    {
        // For example, Image = "level3" loads the resource "Textures/level3".
        string uri = "Textures/" + _Image;
        Texture2D newImage = (Texture2D) Resources.Load(uri);
        UITexture mainImage = gameObject.GetComponentInChildren<UITexture>();
        mainImage.mainTexture = newImage;
    }
}
