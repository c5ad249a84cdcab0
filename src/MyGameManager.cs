/*
 * Runs the startup sequence once in Start. It grants the starting coins on a first run, builds the
 * three database connection strings, and copies the database files from StreamingAssets into
 * persistentDataPath. It then picks an initial language from the system language when none is
 * saved, and only after all of this starts the user interface through MyScreensLoader. The two
 * copy helpers read the bundled file through WWW and wait for it before writing.
 */
using UnityEngine;

[RequireComponent(typeof(MyScreensLoader))]
public class MyGameManager : MonoBehaviour
{	
	 
    // Use this for initialization
    private void Start()
	{
		// The flag is set to 1 right after the grant, so the starting coins are saved only on the
		// first run that finds it at 0.
		if (MyPlayerPrefsManager.loadZeroIfFirstTime() == 0) {
			MyPlayerPrefsManager.saveCoin(MyGameConstants.COIN_FIRST_TIME);
			MyPlayerPrefsManager.saveZeroIfFirstTime(1);
		}
        
        
        //INITIALIZE DATABASES NAMES
        MyGameConstants.DB_CONNECTION_STRING_FILE_QUESTION  = "URI=file:" + Application.persistentDataPath + "/"+MyGameConstants.FILE_QUESTION_NAME;
        // With a persistentDataPath of /data/app, the game-state string becomes
        // "URI=file:/data/app/libgamestate.dll"; all three strings point at the copies made just
        // below.
        MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE = "URI=file:" + Application.persistentDataPath + "/"+MyGameConstants.FILE_GAMESTATE_NAME;
        MyGameConstants.DB_CONNECTION_STRING_FILE_HINT      = "URI=file:" + Application.persistentDataPath + "/"+MyGameConstants.FILE_HINT_NAME;
		
		//COPY FILE QUESTION TO PERSISTANT FOLDER
        CopyFile(MyGameConstants.FILE_QUESTION_NAME);
        // Only the question file is overwritten on each start; once the game-state and hint copies
        // exist, they are kept across launches.
        CopyFileIfNoFile(MyGameConstants.FILE_GAMESTATE_NAME);
        CopyFileIfNoFile(MyGameConstants.FILE_HINT_NAME);
		
		// SET INITIAL LANGUAGE
		if (MyPlayerPrefsManager.loadLanguage().Equals(string.Empty))
		{
			string systemLanguage = Application.systemLanguage.ToString();
			Debug.Log(systemLanguage);
			
			// languageIndex is declared outside the loop so its final value shows whether a match
			// was found. A break leaves it below Length, while no match leaves it equal to Length;
			// for example "Japanese" runs to 7 and falls back to English.
			int languageIndex = 0;
			for (; languageIndex < MyGameConstants.AVAILABLE_LANGUAGES.Length; languageIndex++)
			{
				if (systemLanguage.Equals(MyGameConstants.AVAILABLE_LANGUAGES[languageIndex]))
				{
					Localization.language = MyGameConstants.AVAILABLE_LANGUAGES[languageIndex];
					MyPlayerPrefsManager.saveLanguage(MyGameConstants.AVAILABLE_LANGUAGES[languageIndex]);
					break;
				}
			}
			
			if (languageIndex >= MyGameConstants.AVAILABLE_LANGUAGES.Length)
			{
				Localization.language = MyGameConstants.DEFAULT_LANGUAGE;
				MyPlayerPrefsManager.saveLanguage(MyGameConstants.DEFAULT_LANGUAGE);
			}
		}
        Debug.Log("MyGameManager. End SetLanguage. Time:"+Time.realtimeSinceStartup);
        
		//LOAD USER INTERFACE
        Debug.Log("MyGameManager. Start StartInterface. Time:"+Time.realtimeSinceStartup);
        // The interface starts last, after the strings, copies and language are set. It is found
        // through the object named "GameManager", not through this component.
        GameObject.Find("GameManager").GetComponent<MyScreensLoader>().StartInterface();
        Debug.Log("MyGameManager. End StartInterface. Time:"+Time.realtimeSinceStartup);
    }
    
    
    
    
    /*
     * Copy file only if does not exist
     */
    public void CopyFileIfNoFile(string filename) 
	{
		string destinationFile = Application.persistentDataPath + "/"+ filename;
		
		if (!System.IO.File.Exists(destinationFile) ) 
		{
			// The bundled file is read through WWW, and the empty loop waits for isDone, so Start
			// does not continue until the bytes are available.
			WWW www = new WWW(Application.streamingAssetsPath + "/"+ filename);
			
			
			//BLOCK
			while (!www.isDone)
			{
			}
			
			System.IO.File.WriteAllBytes(destinationFile, www.bytes);
		}
    }
	
	/*
     * ALWAYS Copy file
     */
	public void CopyFile(string filename)
	{
		
		string destinationFile = Application.persistentDataPath + "/"+ filename;
		
	
		WWW www = new WWW(Application.streamingAssetsPath + "/"+ filename);
		
		//BLOCK
		while (!www.isDone)
		{
		}
			
		System.IO.File.WriteAllBytes(destinationFile, www.bytes);
		
		
	}
}
