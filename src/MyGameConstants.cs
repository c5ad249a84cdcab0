/*
 * Holds the game's fixed settings in one static class: ad network and Flurry space names, coin
 * rewards and prices, store links, database file names, fonts, languages and UI ID prefixes. Most
 * members are const, but several are plain static fields that can be reassigned at run time. The
 * three database connection strings are empty until MyGameManager.Start fills them in.
 * GetCategoryName is the only method; it maps a category id to a display name.
 */
using UnityEngine;

public class MyGameConstants
{	    
	
    public const string APP_NAME_DEFAULT = "Christmas Quiz";
    public const string APP_BUNDLE_NAME = "com.dratavan.christmasquiz";
    public const string AD_NETWORK_SELECT_URL = "http://dratavan.example/select_ad_network_v2.php";
  
    /// <summary>
    /// MyInAppAdManager posts to this address with IN_APP_AD_PLATFORM as the "platform" field and
    /// the current language, and then splits the reply on '|'.
    /// </summary>
    public const string IN_APP_AD_URL = "http://dratavan.example/in_app_ad.php";
    public const string IN_APP_AD_PLATFORM = "1";
	
	// INMOBI PROPERTIES
    public const string INMOBI_ID = "YOUR_INMOBI_ID";
    
    // ADMOB PROPERTIES
    public const string ADMOB_ID_BANNER_ANDROID = "YOUR_ADMOB_BANNER_ID";
    public const string ADMOB_ID_INTERSTITIAL_ANDROID = "YOUR_ADMOB_INTERSTITIAL_ID";
    public const string ADMOB_TEST_DEVICE = "YOUR_ADMOB_TEST_DEVICE_ID";
    public const int ADMOB_NUMBER_SCREENS_FOR_INTERSTITIAL = 45;                //This means that every 45 screens we show the interstitial
	
	// VUNGLE PROPERTIES
    public const string VUNGLE_APP_ID = "com.dratavan.christmasquiz";
    
	// FLURRY PROPERTIES
    public const string FLURRY_APP_API_KEY = "YOUR_FLURRY_API_KEY";
    /// <summary>
    /// MyFlurryManager uses these names both to fetch ad spaces and to tell callbacks apart, so the
    /// three values must stay distinct.
    /// </summary>
    public const string FLURRY_ID_BANNER = "Christmas Quiz - Banner";
    public const string FLURRY_ID_INTERSTITIAL = "Christmas Quiz - Interstitial";
    public const string FLURRY_ID_VIDEO = "Christmas Quiz - Video";
	
    public const int MAX_VIDEO_PLAY_PER_DAY = 5;


    // TAPJOY PROPERTIES
    public const string TAPJOY_APPID = "YOUR_TAPJOY_APP_ID";
    public const string TAPJOY_SECRETKEY = "YOUR_TAPJOY_SECRET_KEY";
                                                                               
    // ADCOLONY PROPERTIES
	public const string ADCOLONY_CLIENT_OPTIONS = "version:1.00,store:google";
	public const string ADCOLONY_APPID = "YOUR_ADCOLONY_APP_ID";              
	public const string ADCOLONY_ZONEID = "YOUR_ADCOLONY_ZONE_ID";                              
    
    // GOOGLE PLAY SECRET
    public const string GOOGLE_PLAY_SECRET = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

    
	//Coin pack IDs
    public const string COIN_PACK1_ID   = "coinpack1";
	public const string COIN_PACK2_ID   = "coinpack2";
	public const string COIN_PACK3_ID   = "coinpack3";
	public const string COIN_PACK4_ID   = "coinpack4";
	public const string COIN_PACK5_ID   = "coinpack5";
	
	
	//Coin pack amounts
	public static int COIN_PACK1_COIN_AMOUNT               = 1000;
	/// <summary>
	/// Like the pack 1 amount, these are static fields rather than const, so they are read at run
	/// time and can be reassigned.
	/// </summary>
	public static int COIN_PACK2_COIN_AMOUNT               = 2500;
	public static int COIN_PACK3_COIN_AMOUNT               = 7500;
	public static int COIN_PACK4_COIN_AMOUNT               = 20000;
	public static int COIN_PACK5_COIN_AMOUNT               = 50000;
	
	//Coin pack prices
	public static string COIN_PACK1_DEFAULT_PRICE          = "$0.99"; 
	/// <summary>
	/// Prices are kept as display strings, not numbers, and pair by position with the coin pack IDs
	/// and amounts.
	/// </summary>
	public static string COIN_PACK2_DEFAULT_PRICE          = "$1.99"; 
	public static string COIN_PACK3_DEFAULT_PRICE          = "$4.99"; 
	public static string COIN_PACK4_DEFAULT_PRICE          = "$9.99"; 
	public static string COIN_PACK5_DEFAULT_PRICE          = "$19.99";
	
	/// <summary>
	/// MyGameManager.Start saves this amount as the coin total on a first run, when the first-time
	/// flag reads 0.
	/// </summary>
	public const int    COIN_FIRST_TIME                    = 970;
	public const int    COIN_FREE_PER_DAY                  = 30;
	public const int    COIN_SOLVE_LEVEL                   = 30;
	public const int    COIN_SOLVE_STAGE                   = 100;
	public const int    COIN_SOLVE_CATEGORY                = 100;
	
	//HINTS
	public const int    COIN_HINT_SHOW_LETTER              = 200;
    public const int    COIN_HINT_REMOVE_LETTER            = 50;
    public const int    COIN_HINT_SOLVE_QUESTION           = 300;

	//REWARDS
	public const int    COIN_FACEBOOK_APP_SHARE            = 250;
	public const int    COIN_FACEBOOK_LIKE_US              = 250;
	public const int    COIN_RATE_APP                      = 250;
	public const int    COIN_WATCH_VIDEO                   = 30;


    // APP LOCATIONS
    public const string APP_MARKET_URL        = "market://details?id=com.dratavan.christmasquiz";
    public const string APP_WEB_URL           = "http://play.google.com/store/apps/details?id=com.dratavan.christmasquiz";

    public const string COMPANY_NAME          = "DrataVan";
    public const string COMPANY_URL           = "www.dratavan.example";
    public const string WEBSITE_URL           = "market://search?q=pub:DrataVan";
    public const string FACEBOOK_PAGE_URL     = "http://www.facebook.com/dratavan";
    public const string FACEBOOK_MARKET_URL   = "fb://page/000000000000000";
	
	
    //FILE PATH FOR DATABASES
    public static string DB_CONNECTION_STRING_FILE_QUESTION;
    /// <summary>
    /// These connection strings stay null until MyGameManager.Start assigns them, so any code that
    /// reads them must run after that Start.
    /// </summary>
    public static string DB_CONNECTION_STRING_FILE_GAMESTATE;
    public static string DB_CONNECTION_STRING_FILE_HINT;
	
	//FILE NAMES FOR DATABASES
    public static string FILE_QUESTION_NAME                    = "libquest.dll";
    /// <summary>
    /// MyGameManager copies each of these files from StreamingAssets to persistentDataPath under
    /// the same name. The question file is overwritten on every start; the other two are copied
    /// only when missing.
    /// </summary>
    public static string FILE_GAMESTATE_NAME                   = "libgamestate.dll";
    public static string FILE_HINT_NAME                        = "libhint_v1.dll";
	

    public const bool USE_CHOOSE_CATEGORY                      = false;
    public const bool USE_CHOOSE_STAGE                         = false;
    public const bool USE_CHOOSE_LEVEL                         = false;
    public const bool USE_IMAGE_IN_LEVEL_BUTTON                = true;
	public const bool ONLY_USE_DEFAULT_LANGUAGE                = false;
	
	
	//FONTS
	public static string FONT_TITLE_KOREAN                     = "Fonts/aHanuiM";
	public static string FONT_TITLE_LATIN                      = "Fonts/Cabin-Bold-TTF";
	/// <summary>
	/// These are Resources paths. The message label scripts load the font from the path and its
	/// material from the path plus "/Font Material".
	/// </summary>
	public static string FONT_MESSAGE_LATIN                    = "Fonts/MICROSS";
	public static string FONT_MESSAGE_KOREAN                   = "Fonts/aHanuiL";
	public static string FONT_OTHER_LATIN                      = "Fonts/Broadway_latin";
    public static string FONT_OTHER_KOREAN                     = "Fonts/aHanuiM";
	
	public static float FONT_TITLE_KOREAN_Y_CHANGE             = 0.03f;
	/// <summary>
	/// Multiplied by a label's fontSize and added to its starting y when Korean is active; with
	/// fontSize 40 the message label moves up 40 × 0.07 = 2.8 units.
	/// </summary>
	public static float FONT_MESSAGE_KOREAN_Y_CHANGE           = 0.07f;
	public static float FONT_OTHER_KOREAN_Y_CHANGE             = 0.03f;
	
	//DEFAULT LANGUAGE is "English"
	public const string DEFAULT_LANGUAGE                       = "English";
	public const bool SUPPORT_KOREAN                           = false;
	/// <summary>
	/// MyGameManager compares Application.systemLanguage names with these entries using exact,
	/// case-sensitive equality, so each entry must be spelled as the SystemLanguage name. A match
	/// is saved and used as Localization.language.
	/// </summary>
	public static string[] AVAILABLE_LANGUAGES                 = new string[] {"English", "Spanish", "Korean", "Portuguese", "Italian", "German", "French"};

	//ANSWER BUTTONS get a higher ID.
    public const int PREFIX_ANSWER_ID = 1000;
    /// <summary>
    /// The prefixes are 1000 apart, so a prefix plus an index from 0 to 999 stays inside its own
    /// range.
    /// </summary>
    public const int PREFIX_OPTION_ID = 2000;
    public const int PREFIX_OPTION_BACK_ID = 3000;
    public const int PREFIX_ANSWER_BLANK_SPACE_ID = 4000;
    public const int PREFIX_STAGE_BUTTON_ID = 5000;
    public const int PREFIX_LEVEL_BUTTON_ID = 6000;
    /// <summary>
    /// MyInAppAdManager names each ad button with this prefix plus its index, so the third button
    /// is named 7000 + 2 = "7002".
    /// </summary>
    public const int PREFIX_IP_APP_AD_ID = 7000;

    /// <summary>
    /// Ids 1 to 3 map to fixed names; 0, negative ids and anything above 3 all return "No
    /// category".
    /// </summary>
    public static string GetCategoryName(int categoryId)
    {
        switch (categoryId)
        {
            case 1:

                return "Category1";
            case 2:

                return "Category2";

            case 3:

                return "Category3";

            default:

                return "No category";
        }
    }

}
