/*
 * Builds the object tree the game's scripts expect and wires every reference between them by hand.
 * The managers sit at the root, and every screen and dialog box is a child of "UI Root/Camera".
 * Build creates everything between setting Engine.Loading and calling Engine.EndLoad, and it hides
 * each child of Camera just before that last call. The helpers stack on one another: Make creates
 * a positioned object, Sprite adds a UISprite to it, Button adds a UIButton to a sprite, and Label
 * can add a LocalizedLabel. Objects made with no parent and passed to Prefab are handed to the
 * engine as templates, so they never sit under Camera.
 */
using System;
using UnityEngine;

/// <summary>
/// The engine's part: builds the scene that the engine would load, with every object, component and
/// field reference that the game's scripts use. Screens and dialog boxes start inactive;
/// MyScreensLoader opens them.
/// </summary>
public static class SceneBuilder
{
	public static GameObject Camera;

	public static void Build()
	{
		// This flag is raised before any object exists and is lowered only by EndLoad at the very
		// end, so every object and reference below is made within that span.
		Engine.Loading = true;

		GameObject gameManager = Make("GameManager", null);
		gameManager.AddComponent<MyGameManager>();

		MySoundManager soundManager = Make("SoundManager", null).AddComponent<MySoundManager>();
		soundManager.Click = Clip("Click", 0.2f);
		soundManager.StartClick = Clip("StartClick", 0.5f);
		soundManager.LetterAdd = Clip("LetterAdd", 0.2f);
		soundManager.LetterRemove = Clip("LetterRemove", 0.2f);
		soundManager.WrongAnswer = Clip("WrongAnswer", 0.5f);
		soundManager.ShowLetterHint = Clip("ShowLetterHint", 0.5f);
		soundManager.RemoveLetterHint = Clip("RemoveLetterHint", 0.5f);

		// Player.Look finds this object by the name MusicManager and reads an AudioSource from it,
		// so the name must stay. The clip names below are what look prints after "music:".
		MyMusicManager musicManager = Make("MusicManager", null).AddComponent<MyMusicManager>();
		musicManager.Music1 = Clip("Music1", 120f);
		musicManager.Music2 = Clip("Music2", 150f);
		musicManager.Music3 = Clip("Music3", 180f);

		// Player.Look finds this object by the name ParticleSystem and reports snow as falling
		// while it plays.
		Make("ParticleSystem", null).AddComponent<ParticleSystem>();

		// MyScreensLoader.ShowScreen looks this object up by name to show interstitials. Flurry
		// and Tapjoy receive this GameObject, not the component.
		GameObject adNetworkSelect = Make("AdNetworkSelectManager", null);
		MyAdNetworkSelectManager adNetworkSelectManager = adNetworkSelect.AddComponent<MyAdNetworkSelectManager>();
		MyVideoAdManager videoAdManager = Make("VideoAdManager", null).AddComponent<MyVideoAdManager>();
		MyFlurryManager flurryManager = Make("FlurryManager", null).AddComponent<MyFlurryManager>();
		MyTapjoyManager tapjoyManager = Make("TapjoyManager", null).AddComponent<MyTapjoyManager>();
		MyVungleManager vungleManager = Make("VungleManager", null).AddComponent<MyVungleManager>();
		MyAdColonyManager adColonyManager = Make("AdColonyManager", null).AddComponent<MyAdColonyManager>();
		MyAppLovinManager appLovinManager = Make("AppLovinManager", null).AddComponent<MyAppLovinManager>();
		// Each video network gets VideoAdManager back so it can award coins or call
		// ShowVideo_TryAnother when it has no video, as MyAdColonyManager and MyAppLovinManager
		// do.
		adNetworkSelectManager.FlurryManager = flurryManager;
		adNetworkSelectManager.TapjoyManager = tapjoyManager;
		videoAdManager.FlurryManager = flurryManager;
		videoAdManager.TapjoyManager = tapjoyManager;
		videoAdManager.VungleManager = vungleManager;
		videoAdManager.AdColonyManager = adColonyManager;
		videoAdManager.AppLovinManager = appLovinManager;
		flurryManager.AdNetworkSelectManager = adNetworkSelect;
		flurryManager.VideoAdManager = videoAdManager;
		tapjoyManager.AdNetworkSelectManager = adNetworkSelect;
		tapjoyManager.VideoAdManager = videoAdManager;
		vungleManager.VideoAdManager = videoAdManager;
		adColonyManager.VideoAdManager = videoAdManager;
		appLovinManager.VideoAdManager = videoAdManager;

		// MyScreensLoader.FindScreen looks up "/UI Root/Camera" and then a child named after the
		// MyScreensEnum member, so each screen's name must match its member exactly.
		Camera = Make("Camera", Make("UI Root", null));
		BuildStartScreen();
		MyPlayScreenManager playScreen = BuildPlayScreen();
		// These two screens get no children or manager here. They exist only so that FindScreen
		// can show and hide them.
		Make("ChooseCategoryScreen", Camera);
		Make("ChooseStageScreen", Camera);
		BuildInAppAdScreen();

		GameObject coinShop = Make("CoinShopDialogBox", Camera);
		// The back button is parented to the dialog itself, not to TopBar, so (-300, 200) is
		// measured from the dialog.
		Make("TopBar", coinShop).AddComponent<MyTopBarManager>().BackButton = Button("BackButton", coinShop, -300, 200);
		Label("Title", coinShop, 0, 200, "CoinShop").gameObject.AddComponent<MyLabel_Font_Title>();
		// These handlers capture the managers built above, so a click needs no lookup by name.
		UIEventListener.Get(Button("WatchVideoButton", coinShop, -100, 0)).onClick = go => videoAdManager.ShowVideo();
		UIEventListener.Get(Button("OfferwallButton", coinShop, 100, 0)).onClick = go => tapjoyManager.ShowOfferwall();

		GameObject selectLanguage = Make("SelectLanguageDialogBox", Camera);
		Label("Title", selectLanguage, 0, 200, "SelectLanguage").gameObject.AddComponent<MyLabel_Font_Title>();
		MySelectLanguageDialogBoxManager selectLanguageManager = selectLanguage.AddComponent<MySelectLanguageDialogBoxManager>();
		selectLanguageManager.GridLanguages = Make("GridLanguages", selectLanguage, -300, 0);
		selectLanguageManager.GridLanguages.AddComponent<UIGrid>().maxPerLine = 4;
		// This button has no parent. MySelectLanguageDialogBoxManager.Awake clones it into
		// GridLanguages once per language and renames each clone after its language.
		selectLanguageManager.LanguageButton_Prefab = Prefab(Button("LanguageButton", null, 0, 0));

		// This dialog's manager is not kept. Its key text is formatted by LocalizedLabel with
		// COIN_FREE_PER_DAY. MessageDialogBox has no key, so its text is left to scripts.
		MessageDialog<MyMessageDialogBoxManager>("DailyFreeCoinDialogBox", "DailyFreeCoin");
		MyMessageDialogBoxManager message = MessageDialog<MyMessageDialogBoxManager>("MessageDialogBox", null);
		GameObject hint = Make("HintDialogBox", Camera);
		MyHintDialogBoxManager hintManager = hint.AddComponent<MyHintDialogBoxManager>();
		// The three icons share one spot. When more than one is visible, look prints them side by
		// side in a single row.
		hintManager.SolveHintIcon = Sprite("SolveHintIcon", hint, -200, 100);
		hintManager.ShowLetterHintIcon = Sprite("ShowLetterHintIcon", hint, -200, 100);
		hintManager.RemoveLetterHintIcon = Sprite("RemoveLetterHintIcon", hint, -200, 100);
		hintManager.UILabelTitle = Label("Title", hint, 0, 100, null);
		hintManager.UILabelMessage = Label("Message", hint, 0, 0, null);
		hintManager.UILabelMessage.gameObject.AddComponent<MyLabel_Font_Message>();
		hintManager.OkButton = Button("OkButton", hint, -100, -100);
		hintManager.CancelButton = Button("CancelButton", hint, 100, -100);

		playScreen.HintDialogBox = hint;
		playScreen.MessageDialogBox = message.gameObject;
		playScreen.EndLevelDialogBox = MessageDialog<MyEndLevelDialogBoxManager>("EndLevelDialogBox", "EndLevel").gameObject;
		playScreen.EndStageDialogBox = MessageDialog<MyEndStageDialogBoxManager>("EndStageDialogBox", "EndStage").gameObject;
		playScreen.EndCategoryDialogBox = MessageDialog<MyEndCategoryDialogBoxManager>("EndCategoryDialogBox", "EndCategory").gameObject;
		playScreen.EndGameDialogBox = MessageDialog<MyEndGameDialogBoxManager>("EndGameDialogBox", "EndGame").gameObject;

		// The toast is a child of Camera. That means the loop below hides it, and Player lists it
		// as its own block while it is shown.
		UILabel toast = Label("Toast", Camera, 0, -500, null);
		gameManager.GetComponent<MyScreensLoader>().ToastLabel = toast;
		// One coin label is shared, so video rewards and offerwall coins update the play screen's
		// top bar.
		videoAdManager.TopBarCoinLabel = playScreen.CoinLabel;
		tapjoyManager.TopBarCoinLabel = playScreen.CoinLabel;

		// Make leaves new objects active, so this loop runs only after every child of Camera
		// exists. Any screen made later would start visible.
		foreach (Transform screen in Camera.transform)
		{
			screen.gameObject.SetActive(false);
		}
		Engine.EndLoad();
	}

	static void BuildStartScreen()
	{
		GameObject screen = Make("StartScreen", Camera);
		MyStartScreenManager manager = screen.AddComponent<MyStartScreenManager>();
		// Each on/off pair below shares one spot. Click and Look skip the member that is inactive
		// or scaled to zero.
		Label("Title", screen, 0, 300, "AppName").gameObject.AddComponent<MyLabel_Font_Title>();
		manager.StartButton = Button("StartButton", screen, -100, 100);
		manager.ContinueButton = Button("ContinueButton", screen, 100, 100);
		manager.SoundOnButton = Button("SoundOnButton", screen, -200, -100);
		manager.SoundOffButton = Button("SoundOffButton", screen, -200, -100);
		manager.MusicOnButton = Button("MusicOnButton", screen, 0, -100);
		manager.MusicOffButton = Button("MusicOffButton", screen, 0, -100);
		manager.SnowOnButton = Button("SnowOnButton", screen, 200, -100);
		manager.SnowOffButton = Button("SnowOffButton", screen, 200, -100);
		manager.CoinShopButton = Button("CoinShopButton", screen, -200, -250);
		manager.SelectLanguageButton = Button("SelectLanguageButton", screen, 0, -250);
		manager.MoreGamesButton = Button("MoreGamesButton", screen, 200, -250);
	}

	static MyPlayScreenManager BuildPlayScreen()
	{
		GameObject screen = Make("PlayScreen", Camera);
		MyPlayScreenManager manager = screen.AddComponent<MyPlayScreenManager>();
		manager.QuestionManager = screen.AddComponent<MyQuestionManager>();

		GameObject topBar = Make("TopBar", screen, 0, 500);
		MyTopBarManager topBarManager = topBar.AddComponent<MyTopBarManager>();
		topBarManager.BackButton = Button("BackButton", topBar, -300, 0);
		manager.CategoryLabel = Label("CategoryLabel", topBar, -150, 0, null);
		manager.LevelLabel = Label("LevelLabel", topBar, 50, 0, null);
		manager.CoinLabel = Label("CoinLabel", topBar, 200, 0, null);
		manager.CoinLabel.gameObject.AddComponent<MyLabel_Font_Other>();
		topBarManager.CoinShopButton = Button("CoinShopButton", topBar, 300, 0);

		manager.QuestionImagesFrame = Make("QuestionImagesFrame", screen, 0, 300);
		for (int i = 0; i < 4; i++)
		{
			// This places a 2×2 grid inside the frame. For example, i=0 goes to (-100, 50), i=1 to
			// (100, 50), i=2 to (-100, -50) and i=3 to (100, -50). The big versions all share (0,
			// 200) on the screen itself.
			manager.QuestionImages[i] = Texture("img_" + (i + 1), manager.QuestionImagesFrame, i % 2 == 0 ? -100 : 100, i < 2 ? 50 : -50);
			manager.QuestionImagesBig[i] = Texture("img_big_" + (i + 1), screen, 0, 200);
		}

		manager.HintsButton = Button("HintsButton", screen, -300, 120);
		manager.SolveHintButton = Button("SolveHintButton", screen, -100, 120);
		manager.ShowLetterHintButton = Button("ShowLetterHintButton", screen, 100, 120);
		manager.RemoveLetterHintButton = Button("RemoveLetterHintButton", screen, 300, 120);

		GameObject answer = Make("Answer", screen, -350, 50);
		for (int i = 1; i <= 3; i++)
		{
			// Rows are set 50 apart: TableAnswer1 is at y 0, TableAnswer2 at -50 and TableAnswer3
			// at -100 within Answer.
			Make("TableAnswer" + i, answer, 0, 50 - 50 * i).AddComponent<UITable>();
		}
		manager.btn_answer_back = Prefab(Sprite("btn_answer_back", null, 0, 0).gameObject);

		GameObject options = Make("Options", Make("BottomBar", screen, 0, -200), -400, 0);
		GameObject gridOptions = Make("GridOptions", options);
		GameObject gridOptionsBack = Make("GridOptionsBack", options);
		gridOptions.AddComponent<UIGrid>().cellWidth = 100;
		gridOptionsBack.AddComponent<UIGrid>().cellWidth = 100;
		// There are 18 slots. The backs are named 3000 to 3017 and the buttons 2000 to 2017, so
		// "click 2005" targets the sixth option. Each button has a child label, so look never
		// prints a button's name in brackets. It shows the label's text, or nothing when that text
		// is empty.
		for (int i = 0; i < 18; i++)
		{
			manager.OptionBacks[i] = Sprite((3000 + i).ToString(), gridOptionsBack, 0, 0).gameObject;
			manager.OptionButtons[i] = Button((2000 + i).ToString(), gridOptions, 0, 0);
			manager.OptionButtons[i].AddComponent<MyOptionButton>();
			Label("Label", manager.OptionButtons[i], 0, 0, null);
		}
		return manager;
	}

	static void BuildInAppAdScreen()
	{
		GameObject screen = Make("InAppAdScreen", Camera);
		MyInAppAdManager manager = screen.AddComponent<MyInAppAdManager>();
		manager.BackButton = Button("BackButton", screen, -300, 500);
		Label("Title", screen, 0, 500, "MoreGames").gameObject.AddComponent<MyLabel_Font_Title>();
		// The two status labels share one spot, and look prints whichever are visible side by
		// side.
		manager.lbl_verifyInternet = Label("lbl_verifyInternet", screen, 0, 300, "VerifyInternet").gameObject;
		manager.lbl_loading = Label("lbl_loading", screen, 0, 300, "Loading").gameObject;
		GameObject scrollview = Make("Scrollview", screen, 0, 200);
		scrollview.AddComponent<UIScrollBar>();
		// With one item per line and a cell height of 100, the ad rows stack in a single column,
		// 100 apart.
		UIGrid grid = Make("Grid", scrollview).AddComponent<UIGrid>();
		grid.maxPerLine = 1;
		grid.cellHeight = 100;

		GameObject row = Make("LblAdOrder", null);
		row.AddComponent<MyInAppAdButtonManager>();
		Label("Order", row, -350, 0, null);
		Label("Name", row, -250, 0, null);
		Label("Description", row, 0, 0, null);
		Texture("Icon", row, 300, 0);
		// The row template has no parent and holds the labels and icon that a single ad entry
		// uses.
		manager.LblAdOrder_Prefab = Prefab(row);
	}

	/// <summary>
	/// The constraint gives each end dialog the message label and close button of its base class. A
	/// null key leaves the message text to scripts.
	/// </summary>
	static T MessageDialog<T>(string name, string messageKey) where T : MyMessageDialogBoxManager
	{
		GameObject dialog = Make(name, Camera);
		T manager = dialog.AddComponent<T>();
		manager.UILabelMessage = Label("Message", dialog, 0, 0, messageKey);
		manager.UILabelMessage.gameObject.AddComponent<MyLabel_Font_Message>();
		manager.CloseButton = Button("CloseButton", dialog, 0, -100);
		return manager;
	}

	static GameObject Make(string name, GameObject parent, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		// The position is set after parenting, so x and y are relative to the parent. A null
		// parent leaves the object at the root.
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static GameObject Prefab(GameObject go)
	{
		// The same object is returned, so a call can wrap a builder expression in place.
		Engine.MakePrefab(go);
		return go;
	}

	static GameObject Button(string name, GameObject parent, float x, float y)
	{
		GameObject go = Sprite(name, parent, x, y).gameObject;
		go.AddComponent<UIButton>();
		return go;
	}

	static UISprite Sprite(string name, GameObject parent, float x, float y)
	{
		return Make(name, parent, x, y).AddComponent<UISprite>();
	}

	static GameObject Texture(string name, GameObject parent, float x, float y)
	{
		GameObject go = Make(name, parent, x, y);
		go.AddComponent<UITexture>();
		return go;
	}

	/// <summary>
	/// A label with a key shows that key's text in the current language, as the UI kit's
	/// localize component does.
	/// </summary>
	static UILabel Label(string name, GameObject parent, float x, float y, string key)
	{
		GameObject go = Make(name, parent, x, y);
		UILabel label = go.AddComponent<UILabel>();
		// A null key adds no LocalizedLabel, and the text stays empty until a script sets it.
		if (key != null)
		{
			go.AddComponent<LocalizedLabel>().key = key;
		}
		return label;
	}

	static AudioClip Clip(string name, float length)
	{
		return new AudioClip(name, length);
	}
}

/// <summary>
/// Puts the text of its key into the label on its object, again whenever the language changes.
/// </summary>
public class LocalizedLabel : MonoBehaviour
{
	/// <summary>
	/// This is the lookup key passed to Localization.Get.
	/// </summary>
	public string key;

	void OnEnable()
	{
		// The looked-up text goes through string.Format with COIN_FREE_PER_DAY as {0}. A text with
		// no placeholder comes out unchanged.
		GetComponent<UILabel>().text = string.Format(Localization.Get(key), MyGameConstants.COIN_FREE_PER_DAY);
	}

	void OnLocalize()
	{
		// Refills the text through the same path, so a language switch rewrites it with the new
		// language's entry.
		OnEnable();
	}
}
