/*
 * Runs the play screen of a picture-clue word puzzle: four clue images, up to 18 letter tiles, and
 * answer slots laid out in rows. Each time the screen is enabled, it reads the category, stage and
 * level from player prefs and records them as last played. It then loads the question through
 * MyQuestionManager, shows the images, and chains coroutines that clear and rebuild the answer
 * slots, then reset the tiles and replay their stored states. Taps and hints edit parallel arrays
 * in the question manager: per answer slot (optionsInAnswer_IDs/Texts) and per tile
 * (options_states, options_answer_ids). They also send tile buttons moving to target objects found
 * by numeric name. The clickDisabled flag blocks input during setup and the solve hint, and
 * VerifyAnswer leads to the end-level dialog and then to choosing the next level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MyPlayScreenManager : MonoBehaviour {
	
	/// <summary>
	/// Number of tile and tile-back slots wired in the inspector; slots at or beyond the question's
	/// optionsLength are hidden by scaling them to zero.
	/// </summary>
	private const int NumberOfOptions = 18;
	/// <summary>
	/// Answer row width in letters, used by createAnswerFrame to decide when a word must wrap to
	/// the next row.
	/// </summary>
	private static int numberOfLetterPerLine = 10;
	
	public UILabel CoinLabel;
	public UILabel CategoryLabel;
	public UILabel LevelLabel;

	/// <summary>
	/// Thumbnail clue images; the enlarged copies below share the same textures, and imageOnClick
	/// shows at most one enlarged copy at a time.
	/// </summary>
	public GameObject[] QuestionImages = new GameObject[4];
	public GameObject[] QuestionImagesBig = new GameObject[4];
	
	/// <summary>
	/// Tile i is renamed PREFIX_OPTION_ID+i and its back PREFIX_OPTION_BACK_ID+i on every question,
	/// so lookups by name under pathOptions depend on these indexes.
	/// </summary>
	public GameObject[] OptionButtons = new GameObject[NumberOfOptions];
	public GameObject[] OptionBacks = new GameObject[NumberOfOptions];
	
	public GameObject HintsButton;
	public GameObject SolveHintButton;
	public GameObject ShowLetterHintButton;
	public GameObject RemoveLetterHintButton;
	
	public GameObject QuestionImagesFrame;
	
	public GameObject HintDialogBox;
	public GameObject MessageDialogBox;
	public GameObject EndLevelDialogBox;
	public GameObject EndStageDialogBox;
	public GameObject EndCategoryDialogBox;
	public GameObject EndGameDialogBox;
	
	/// <summary>
	/// Prefab cloned once per answer letter and once per word gap; the clones are named
	/// PREFIX_ANSWER_ID+n and are the move targets for tiles.
	/// </summary>
	public GameObject btn_answer_back;
	
	public MyQuestionManager QuestionManager;
	
	/// <summary>
	/// True from StartQuestion until the stored tile states have been replayed, during the
	/// solve-hint coroutine, and briefly inside VerifyAnswer; user taps and hint purchases return
	/// early while it is set, and VerifyAnswer itself does nothing while it is set.
	/// </summary>
	private bool clickDisabled;
	
	/// <summary>
	/// Prefix of the answer rows: createAnswerFrame appends the row number, so TableAnswer1,
	/// TableAnswer2 and so on are found by this path plus a digit.
	/// </summary>
	private string pathAnswer = "/UI Root/Camera/PlayScreen/Answer/TableAnswer";
	private string pathAnswer1 = "/UI Root/Camera/PlayScreen/Answer/TableAnswer1";
	private string pathAnswer2 = "/UI Root/Camera/PlayScreen/Answer/TableAnswer2";
	private string pathAnswer3 = "/UI Root/Camera/PlayScreen/Answer/TableAnswer3";
	/// <summary>
	/// Tiles are looked up as pathOptions + "/" + id, so a tile must sit directly under this grid
	/// with its numeric id as its name.
	/// </summary>
	private string pathOptions = "/UI Root/Camera/PlayScreen/BottomBar/Options/GridOptions";
	private string pathOptionsBack = "/UI Root/Camera/PlayScreen/BottomBar/Options/GridOptionsBack";

	/// <summary>
	/// Duration handed to MyOptionButton.Move and Popup, and the base of every wait between staged
	/// animations.
	/// </summary>
	private float moveSpeed = 0.15f;
	/// <summary>
	/// Small extra wait added to each animation delay so the next step starts after the previous
	/// move has settled.
	/// </summary>
	private float plusAlfaWaitTime = 0.02f;

	/// <summary>
	/// Registers the NGUI click handlers once; both thumbnails and enlarged images use
	/// imageOnClick.
	/// </summary>
	private void Awake(){
		Debug.Log ("MyPlayScreenManager Awake");
		UIEventListener.Get(HintsButton).onClick = HintsButtonOnClick;
		UIEventListener.Get(SolveHintButton).onClick = SolveHintButtonOnClick;
		UIEventListener.Get(ShowLetterHintButton).onClick = ShowLetterHintButtonOnClick;
		UIEventListener.Get(RemoveLetterHintButton).onClick = RemoveLetterHintButtonOnClick;

		for(int i=0;i<NumberOfOptions;i++){
			UIEventListener.Get(OptionButtons[i]).onClick = optionOnClick;
		}
		
		for(int i=0;i<4;i++){
			UIEventListener.Get(QuestionImages[i]).onClick = imageOnClick;
			UIEventListener.Get(QuestionImagesBig[i]).onClick = imageOnClick;
		}
	}
	
	/// <summary>
	/// Applies the saved show/hide hint setting without animation; HintsButtonOnClick animates
	/// later changes.
	/// </summary>
	void Start () {
		ShowOrHideHintButtons();
	}
	
	/// <summary>
	/// Runs on every activation, so returning to this screen reloads whatever level player prefs
	/// now point at.
	/// </summary>
	void OnEnable () {
		RefreshCoinText();
		StartQuestion();
	}
	
	/// <summary>
	/// Blocks input first; resetOptionsAndApplyStoredStates clears the flag at the end of the
	/// coroutine chain started below.
	/// </summary>
	private void StartQuestion(){
		clickDisabled = true;

		int category = MyPlayerPrefsManager.loadCategoryToPlay();
		int stage = MyPlayerPrefsManager.loadStageToPlay();
		int level = MyPlayerPrefsManager.loadLevelToPlay();
		
		RefreshCategoryText();
		RefreshLevelText();
		
		// Records the level being opened as the last played one before it is loaded.
		MyDatabaseManager.SaveLastPlayLevelToDB(category,stage,level);
		
		// Fills the question manager's answer, option and state arrays that everything below
		// reads.
		QuestionManager.loadQuestion(category,stage,level);

		showQuestion();
		ShowQuestionAnimation();
		
		// Slots and tiles are rebuilt in a coroutine, so input stays blocked until this whole
		// chain has finished.
		StartCoroutine(SerialTasks());
	}
	
	/// <summary>
	/// Unity's Destroy only takes effect at the end of the frame, so destroyAnswerFrame yields a
	/// frame and is awaited before new slots with the same names are created. Tiles are reset last
	/// because their moves target slot objects by name.
	/// </summary>
	private IEnumerator SerialTasks() {
		yield return StartCoroutine(destroyAnswerFrame());
		yield return StartCoroutine(createAnswerFrame());
		StartCoroutine(resetOptionsAndApplyStoredStates());
	}
	
	/// <summary>
	/// Snaps the clue frame to zero scale, then bounces it back to full size over 0.8 seconds.
	/// </summary>
	private void ShowQuestionAnimation(){
		TweenScale tweenScaleAnimation = TweenScale.Begin (QuestionImagesFrame, 0f, new Vector3 (0f, 0f, 0f));
		tweenScaleAnimation.Play (true);
		tweenScaleAnimation = TweenScale.Begin (QuestionImagesFrame, 0.8f, new Vector3 (1f, 1f, 1f));
		tweenScaleAnimation.method = UITweener.Method.BounceIn;
		tweenScaleAnimation.delay = 0f;
		tweenScaleAnimation.Play (true);
	}
	
	/// <summary>
	/// Entry point for taps on a tile; taps during setup or the solve hint are ignored.
	/// </summary>
	private void optionOnClick(GameObject receivedObj){
		if(clickDisabled){
			return;
		}
		
		optionsOnClick_start(receivedObj);
	}
	
	/// <summary>
	/// Toggles a tile in or out of the answer. Hints and the solve hint also call it directly,
	/// bypassing the clickDisabled check. Tiles in a hint state are neither SELECTED nor
	/// NONSELECTED, so tapping them does nothing.
	/// </summary>
	private void optionsOnClick_start(GameObject receivedObj){
		MyOptionButton optionButton = receivedObj.GetComponentInChildren<MyOptionButton> ();
		
		if(optionButton.isSELECTED()){
			//Remove option from answer
			for(int i=0;i<QuestionManager.answerLength;i++){
				// Finds the slot that currently holds this tile's id.
				if(QuestionManager.optionsInAnswer_IDs[i]==int.Parse(optionButton.id)){
					QuestionManager.optionsInAnswer_IDs[i] = -1;
					QuestionManager.optionsInAnswer_Texts[i] = string.Empty;
					
					// Tile index from its id; for example an id of PREFIX_OPTION_ID+3 gives tile
					// 3.
					int position = int.Parse(optionButton.id) - MyGameConstants.PREFIX_OPTION_ID;
					QuestionManager.options_answer_ids[position] = -1;
					QuestionManager.options_states[position] = MyOptionStatesEnum.NONSELECTED;
					
					// Sends the tile back to its own back object, named PREFIX_OPTION_BACK_ID plus
					// the tile index.
					optionButton.destinationWhenMove = (position+MyGameConstants.PREFIX_OPTION_BACK_ID).ToString();
					optionButton.state = MyOptionStatesEnum.NONSELECTED;
					
					optionButton.Move(moveSpeed);
					
					GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundLetterRemove();
					break;
				}
			}
		} else if(optionButton.isNONSELECTED()){
			//Add option to answer
			bool flagOptionHasBeenAdded = false;
			// Fills the leftmost slot still marked -1, so letters are placed in tap order from the
			// left.
			for(int i=0;i<QuestionManager.answerLength;i++){
				if(QuestionManager.optionsInAnswer_IDs[i]==-1){
					QuestionManager.optionsInAnswer_IDs[i] = int.Parse(optionButton.id);
					QuestionManager.optionsInAnswer_Texts[i] = optionButton.text;
					
					int position = int.Parse(optionButton.id) - MyGameConstants.PREFIX_OPTION_ID;
					// Stores the target slot's object name, PREFIX_ANSWER_ID + slot; for example
					// slot 2 is stored as PREFIX_ANSWER_ID+2, which the replay code turns back
					// into an index.
					QuestionManager.options_answer_ids[position] = i + MyGameConstants.PREFIX_ANSWER_ID;
					QuestionManager.options_states[position] = MyOptionStatesEnum.SELECTED;
					
					optionButton.destinationWhenMove = (MyGameConstants.PREFIX_ANSWER_ID+i).ToString();
					optionButton.state = MyOptionStatesEnum.SELECTED;
					
					optionButton.Move(moveSpeed);
					
					GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundLetterAdd();
					
					//Verify solution, all Selected
					VerifyAnswer();
					
					flagOptionHasBeenAdded = true;
					
					break;
				} 
			}
			// No slot was free, so the answer was already full; the placed letters blink to show
			// that it is wrong.
			if(!flagOptionHasBeenAdded){
				//Show that is incorrect
				showIncorrectAnimation(moveSpeed);
			}
		}
	}

	/// <summary>
	/// Plays the wrong-answer sound and blinks every tile whose id sits in an answer slot; the
	/// parameter shadows the field of the same name.
	/// </summary>
	private void showIncorrectAnimation(float moveSpeed){
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundWrongAnswer();
		for(int i=0;i<QuestionManager.answerLength;i++){
			GameObject option = GameObject.Find(pathOptions+"/"+QuestionManager.optionsInAnswer_IDs[i]);
			StartCoroutine(blink(option,moveSpeed));
		}
	}

	/// <summary>
	/// After the initial delay, fades the object out and in three times, 0.05 seconds each way, so
	/// about 0.3 seconds of blinking.
	/// </summary>
	private IEnumerator blink(GameObject go, float waitTime) {
		yield return new WaitForSeconds(waitTime);
		for(int i=0;i<3;i++){
			TweenAlpha tweenAlphaAnimation = TweenAlpha.Begin (go, 0.01f, 0f);
			tweenAlphaAnimation.style = UITweener.Style.Once;
			tweenAlphaAnimation.Play(true);
			yield return new WaitForSeconds(0.05f);
			tweenAlphaAnimation = TweenAlpha.Begin (go, 0.01f, 1f);
			tweenAlphaAnimation.style = UITweener.Style.Once;
			tweenAlphaAnimation.Play(true);
			yield return new WaitForSeconds(0.05f);
		}
    }
    
	/// <summary>
	/// First loop: visible tiles are renamed, snapped onto their backs with a zero-length
	/// TweenTransform, given their letter and reset to NONSELECTED. Second loop: stored states are
	/// replayed one tile at a time, which gives the staggered pop-in.
	/// </summary>
	private IEnumerator resetOptionsAndApplyStoredStates(){
		//Reset Options
		for(int i=0;i<NumberOfOptions;i++){
			if(i < QuestionManager.optionsLength){
				OptionBacks[i].name = (MyGameConstants.PREFIX_OPTION_BACK_ID + i).ToString();
				TweenScale.Begin (OptionBacks[i], 0f, new Vector3(1f,1f,1f));
				OptionButtons[i].name = (MyGameConstants.PREFIX_OPTION_ID + i).ToString();
				
				TweenTransform.Begin(OptionButtons[i],0f,OptionBacks[i].transform);
				
				UILabel tempButtonLabel = OptionButtons[i].GetComponentInChildren<UILabel>();
				// Tile i shows character i of optionsInString, so that string must have at least
				// optionsLength characters.
				tempButtonLabel.text = QuestionManager.optionsInString.Substring(i,1);
				
				MyOptionButton optionButton = OptionButtons[i].GetComponentInChildren<MyOptionButton>();
				optionButton.reset();
				optionButton.id = OptionButtons[i].name;
				optionButton.text = tempButtonLabel.text;
				optionButton.state = MyOptionStatesEnum.NONSELECTED;
			}else{
				TweenScale.Begin(OptionButtons[i], 0f, new Vector3(0f,0f,0f));
				TweenScale.Begin(OptionBacks[i], 0f, new Vector3(0f,0f,0f));
			}
		}
		
		GameObject gridOptions = GameObject.Find(pathOptions);
		GameObject gridOptionsBack = GameObject.Find(pathOptionsBack);
		// Half the options, rounded up, per line. For example, 18 options give 9 per line and 13
		// give 7, which makes two rows.
		gridOptions.GetComponent<UIGrid>().maxPerLine = (int)Mathf.Ceil(QuestionManager.optionsLength/2f);
		gridOptions.GetComponent<UIGrid>().Reposition();
		gridOptionsBack.GetComponent<UIGrid>().maxPerLine = (int)Mathf.Ceil(QuestionManager.optionsLength/2f);
		gridOptionsBack.GetComponent<UIGrid>().Reposition();
		
		for(int i=0;i<QuestionManager.optionsLength;i++){
			MyOptionButton optionButton = OptionButtons[i].GetComponentInChildren<MyOptionButton>();
			
			switch (QuestionManager.options_states[i])
			{
				// A revealed letter goes straight back to its stored slot at double speed, and the
				// slot arrays are refilled only after the wait.
				case MyOptionStatesEnum.HINT_SHOW_LETTER:
					optionButton.state = MyOptionStatesEnum.HINT_SHOW_LETTER;
					
					optionButton.destinationWhenMove = QuestionManager.options_answer_ids[i].ToString();
					optionButton.Move(moveSpeed/2);
					
					yield return new WaitForSeconds(moveSpeed/3 + plusAlfaWaitTime);
					
					// Slot index from the stored slot name; PREFIX_ANSWER_ID+4 gives slot 4.
					int positionInAnswer = QuestionManager.options_answer_ids[i] - MyGameConstants.PREFIX_ANSWER_ID;
					QuestionManager.optionsInAnswer_IDs[positionInAnswer] = int.Parse(optionButton.name);
					QuestionManager.optionsInAnswer_Texts[positionInAnswer] = optionButton.text;
					
					break;
				// Only the state is reapplied; the tile stays at its back and is never put in the
				// answer.
				case MyOptionStatesEnum.HINT_REMOVE_LETTER:
					optionButton.state = MyOptionStatesEnum.HINT_REMOVE_LETTER;
					
					yield return new WaitForSeconds(moveSpeed/3 + plusAlfaWaitTime);
					
					break;
				case MyOptionStatesEnum.NONSELECTED:
					optionButton.state = MyOptionStatesEnum.NONSELECTED;
					
					// Pops the tile in with no extra delay; the yield below staggers consecutive
					// tiles.
					optionButton.Popup(moveSpeed/3, 0f);
					
					yield return new WaitForSeconds(moveSpeed/3 + plusAlfaWaitTime);
					
					break;
			}
		}

		//Verify if Question has been solved already by the stored options states
		VerifyAnswer ();
		// A question flagged as solved replays the solve animation before input is enabled again.
		if (QuestionManager.SolvedQuestion) {
			//Show hint to solve the level
			yield return StartCoroutine (startExecuteHintSolveQuestion ());
		}

		clickDisabled = false;		
	}

	/// <summary>
	/// Empties the three answer rows; a row that can't be found is skipped.
	/// </summary>
	private IEnumerator destroyAnswerFrame(){
		GameObject grid;
		grid = GameObject.Find(pathAnswer1);
		if(grid){
			foreach (Transform child in grid.transform) {
				Destroy(child.gameObject);
			}
		}
		grid = GameObject.Find(pathAnswer2);
		if(grid){
			foreach (Transform child in grid.transform) {
				Destroy(child.gameObject);
			}
		}
		grid = GameObject.Find(pathAnswer3);
		if(grid){
			foreach (Transform child in grid.transform) {
				Destroy(child.gameObject);
			}
		}
		// Yields one frame so the Destroy calls above take effect before createAnswerFrame adds
		// replacement slots.
		yield return null;
	}

	/// <summary>
	/// Builds one slot per letter and one hidden slot per word gap, so slot n lines up with
	/// character n of answerInString; the hints compare slot i with Substring(i,1). For example,
	/// with "AB CD", AB takes slots 0 and 1, the gap takes slot 2 and CD takes slots 3 and 4.
	/// </summary>
	private IEnumerator createAnswerFrame(){
		Vector3 answerButtonScale = new Vector3(0.7f,0.7f,1f);
		Vector3 answerButtonSpaceScale = new Vector3(0.3f,0.3f,1f);
		Vector3 answerButtonSpaceAtEndOfLineScale = new Vector3(0f,0f,1f);
		
		// The answer is split into words on single spaces; each gap between words gets its own
		// slot below.
		string[] words = QuestionManager.answerInString.Split(' ');
		
		int numberOfShownLetters = 0;
		bool addSpace = false;
		bool newLine = false;
		int id_temp = 0;
		// Rows are numbered from 1 and found as pathAnswer plus the number.
		int gridNumber = 1;
		
		GameObject gridTemp = GameObject.Find(pathAnswer + gridNumber.ToString());
		for(int i=0;i<words.Length;i++){
			int numberOfLettersOfWord = words[i].Length;
			
			// A word longer than a full row is split letter by letter across rows instead of being
			// moved whole.
			if(numberOfLettersOfWord > numberOfLetterPerLine){
				if(addSpace){
					// The gap slot before a word that starts a new row is scaled to zero so it
					// takes no room; newLine is cleared after one use.
					if(newLine){
						GameObject newButton = NGUITools.AddChild(gridTemp, btn_answer_back);
						newButton.name = (MyGameConstants.PREFIX_ANSWER_ID+id_temp).ToString();
						newButton.transform.localScale = answerButtonSpaceAtEndOfLineScale;
						// Gap slots are inactive, so they show nothing but still take an id and
						// keep the numbering in step with the answer string.
						newButton.SetActive(false);
						id_temp++;
						newLine = false;
					}else{
						GameObject newButton = NGUITools.AddChild(gridTemp, btn_answer_back);
						newButton.transform.localScale = answerButtonSpaceScale;
						newButton.name = (MyGameConstants.PREFIX_ANSWER_ID+id_temp).ToString();
						newButton.SetActive(false);
						id_temp++;
					}
				}
				
				for(int j=0;j<numberOfLettersOfWord;j++){
					// The current row is full: it is laid out and filling continues on the next
					// row.
					if(numberOfLetterPerLine - numberOfShownLetters == 0){
						gridTemp.GetComponent<UITable>().Reposition();
						gridNumber++;
						gridTemp = GameObject.Find(pathAnswer + gridNumber.ToString());
						numberOfShownLetters = 0;
					}
					GameObject newButton = NGUITools.AddChild(gridTemp, btn_answer_back);
					newButton.name = (MyGameConstants.PREFIX_ANSWER_ID+id_temp).ToString();
					newButton.transform.localScale = answerButtonScale;
					id_temp++;
					numberOfShownLetters++;
				}
				
				addSpace = true;
			}else{
				// The word fits in the room left. The count adds one for the gap that follows it;
				// for example, after "AB" the count is 3.
				if(numberOfLetterPerLine - numberOfShownLetters >= numberOfLettersOfWord){
					numberOfShownLetters = numberOfShownLetters + numberOfLettersOfWord + 1;
					
					if(addSpace){
						if(newLine){
							GameObject newButton = NGUITools.AddChild(gridTemp, btn_answer_back);
							newButton.name = (MyGameConstants.PREFIX_ANSWER_ID+id_temp).ToString();
							newButton.transform.localScale = answerButtonSpaceAtEndOfLineScale;
							newButton.SetActive(false);
							id_temp++;
							newLine = false;
						}else{
							GameObject newButton = NGUITools.AddChild(gridTemp, btn_answer_back);
							newButton.name = (MyGameConstants.PREFIX_ANSWER_ID+id_temp).ToString();
							newButton.transform.localScale = answerButtonSpaceScale;
							newButton.SetActive(false);
							id_temp++;
						}
					}
					
					for(int j=0;j<numberOfLettersOfWord;j++){
						GameObject newButton = NGUITools.AddChild(gridTemp, btn_answer_back);
						newButton.name = (MyGameConstants.PREFIX_ANSWER_ID+id_temp).ToString();
						newButton.transform.localScale = answerButtonScale;
						id_temp++;
					}
					
					addSpace = true;
				}else{
					gridTemp.GetComponent<UITable>().Reposition();
					gridNumber++;
					gridTemp = GameObject.Find(pathAnswer + gridNumber.ToString());
					numberOfShownLetters = 0;
					newLine = true;
					i--;
				}
			}
		}
		// Lays out the last row, which the loop leaves open.
		gridTemp.GetComponent<UITable>().Reposition();
		yield return null;
	}
    
	/// <summary>
	/// Loads the four clue textures from Resources under Textures/ and gives each one to both its
	/// thumbnail and its enlarged copy; every enlarged copy ends inactive.
	/// </summary>
	private void showQuestion(){
		string path = "Textures/";
		string img1 = path + QuestionManager.image1;
		string img2 = path + QuestionManager.image2;
		string img3 = path + QuestionManager.image3;
		string img4 = path + QuestionManager.image4;
		
		QuestionImagesBig[0].SetActive (true);
		Texture2D tex = (Texture2D)Resources.Load(img1);
		UITexture tempUITexture = QuestionImagesBig[0].GetComponent<UITexture>();
		tempUITexture.mainTexture = tex;
		QuestionImagesBig[0].SetActive (false);
		
		tempUITexture = QuestionImages[0].GetComponent<UITexture>();
		tempUITexture.mainTexture = tex;
		
		QuestionImagesBig[1].SetActive (true);
		Texture2D tex2 = (Texture2D)Resources.Load(img2);
		tempUITexture = QuestionImagesBig[1].GetComponent<UITexture>();
		tempUITexture.mainTexture = tex2;
		QuestionImagesBig[1].SetActive (false);
		
		tempUITexture = QuestionImages[1].GetComponent<UITexture>();
		tempUITexture.mainTexture = tex2;
		
		QuestionImagesBig[2].SetActive (true);
		Texture2D tex3 = (Texture2D)Resources.Load(img3);
		tempUITexture = QuestionImagesBig[2].GetComponent<UITexture>();
		tempUITexture.mainTexture = tex3;
		QuestionImagesBig[2].SetActive (false);
		
		tempUITexture = QuestionImages[2].GetComponent<UITexture>();
		tempUITexture.mainTexture = tex3;
		
		QuestionImagesBig[3].SetActive (true);
		Texture2D tex4 = (Texture2D)Resources.Load(img4);
		tempUITexture = QuestionImagesBig[3].GetComponent<UITexture>();
		tempUITexture.mainTexture = tex4;
		QuestionImagesBig[3].SetActive (false);
		
		tempUITexture = QuestionImages[3].GetComponent<UITexture>();
		tempUITexture.mainTexture = tex4;	
	}
	
	/// <summary>
	/// Tapping thumbnail img_N shows only enlarged image N. Tapping anything else, including an
	/// enlarged image, hides them all.
	/// </summary>
	private void imageOnClick(GameObject receivedObj){
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		
		if(receivedObj.name.Equals ("img_1")){
			QuestionImagesBig[0].SetActive(true);	
			QuestionImagesBig[1].SetActive(false);
			QuestionImagesBig[2].SetActive(false);
			QuestionImagesBig[3].SetActive(false);
		}else if(receivedObj.name.Equals ("img_2")){
			QuestionImagesBig[0].SetActive(false);	
			QuestionImagesBig[1].SetActive(true);
			QuestionImagesBig[2].SetActive(false);
			QuestionImagesBig[3].SetActive(false);
		}else if(receivedObj.name.Equals ("img_3")){
			QuestionImagesBig[0].SetActive(false);	
			QuestionImagesBig[1].SetActive(false);
			QuestionImagesBig[2].SetActive(true);
			QuestionImagesBig[3].SetActive(false);
		}else if(receivedObj.name.Equals ("img_4")){
			QuestionImagesBig[0].SetActive(false);	
			QuestionImagesBig[1].SetActive(false);
			QuestionImagesBig[2].SetActive(false);
			QuestionImagesBig[3].SetActive(true);
		}else {
			QuestionImagesBig[0].SetActive(false);	
			QuestionImagesBig[1].SetActive(false);
			QuestionImagesBig[2].SetActive(false);
			QuestionImagesBig[3].SetActive(false);
		}
	}
	
	/// <summary>
	/// Hint dialog callback; execute is false when the player declines the purchase.
	/// </summary>
	private void executeHintShowLetter(bool execute){
		if(!execute){
			return;	
		}

		if(clickDisabled){
			return;
		}

		int coin = MyPlayerPrefsManager.loadCoin();
		// Coins are only taken when a letter was actually revealed.
		if(coin>=MyGameConstants.COIN_HINT_SHOW_LETTER){
			if(executeHintShowLetter_start()){
				MyPlayerPrefsManager.saveCoin(coin-MyGameConstants.COIN_HINT_SHOW_LETTER);
				RefreshCoinText();
				QuestionManager.saveOptionsState();
				//Verify if Question has been solved
				VerifyAnswer();
			}
		}else{
			// Not enough coins: a message opens whose delegate leads to the coin shop.
			MyMessageDialogBoxManager dialogBox = MessageDialogBox.GetComponent<MyMessageDialogBoxManager>();
			dialogBox.MessageText = Localization.Get("NoCoin");
			dialogBox.dialogBoxDelegate = ShowCoinShop;
			GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.MessageDialogBox);
		}
	}
	
	/// <summary>
	/// Places one correct letter in the leftmost empty slot and returns whether a tile moved; it
	/// charges nothing, since the callers handle coins. When the answer is full, the first wrong
	/// non-space letter is removed first so a slot is free.
	/// </summary>
	private bool executeHintShowLetter_start(){
		bool flagOptionHasBeenShown = false;
		
		//When all options are selected, remove the first one that is wrong
		if(QuestionManager.verifySelectedAllOptions()){
			for(int i=0;i<QuestionManager.answerLength;i++){
				if(!QuestionManager.optionsInAnswer_Texts[i].Equals (" ")
					&&
					!QuestionManager.optionsInAnswer_Texts[i].Equals (QuestionManager.answerInString.Substring(i,1))){
					GameObject go = GameObject.Find(pathOptions +"/"+ QuestionManager.optionsInAnswer_IDs[i].ToString());
					optionsOnClick_start(go);
					break;
				}
			}
		}
		
		//Find the next empty position to answer
		int positionToBeAnswered = -1;
		// Finds the leftmost empty slot; its letter in the answer string is the one to reveal.
		for(int i=0;i<QuestionManager.answerLength;i++){
			if(QuestionManager.optionsInAnswer_Texts[i].Equals (string.Empty)){
				positionToBeAnswered = i;
				break;
			}
		}
		
		string answerToBeShown = QuestionManager.answerInString.Substring(positionToBeAnswered,1);
		
		// Takes the first tile with the needed letter. A tile still on its back is moved in; a
		// tile already placed elsewhere is pulled out of that slot and moved here. Tiles in hint
		// states are passed over.
		for(int i=0;i<QuestionManager.optionsLength;i++){
			if(QuestionManager.options_texts[i].Equals (answerToBeShown)){
				if(QuestionManager.options_states[i] == MyOptionStatesEnum.NONSELECTED){
					//Show this text in the empty position
					GameObject go = GameObject.Find(pathOptions +"/"+ (MyGameConstants.PREFIX_OPTION_ID+i).ToString());
					MyOptionButton optionButton = go.GetComponentInChildren<MyOptionButton>();
					
					//Add option to answer
					QuestionManager.optionsInAnswer_IDs[positionToBeAnswered] = int.Parse(optionButton.id);
					QuestionManager.optionsInAnswer_Texts[positionToBeAnswered] = optionButton.text;
					
					//Store id that indicates answer position
					QuestionManager.options_states[i] = MyOptionStatesEnum.HINT_SHOW_LETTER;
					QuestionManager.options_answer_ids[i] = positionToBeAnswered+MyGameConstants.PREFIX_ANSWER_ID;
					
					optionButton.destinationWhenMove = (MyGameConstants.PREFIX_ANSWER_ID+positionToBeAnswered).ToString();
					optionButton.Move(moveSpeed);
					optionButton.state = MyOptionStatesEnum.HINT_SHOW_LETTER;
					
					flagOptionHasBeenShown = true;
					break;
				}else{
					if(QuestionManager.options_states[i]==MyOptionStatesEnum.SELECTED){
						//Remove the current answer from answers to truly show hint letter in place
						GameObject go = GameObject.Find(pathOptions +"/"+ (MyGameConstants.PREFIX_OPTION_ID+i).ToString());
						MyOptionButton optionButton = go.GetComponentInChildren<MyOptionButton>();
						
						// A selected tile's destinationWhenMove holds its slot's object name, so
						// subtracting PREFIX_ANSWER_ID gives the slot it is leaving.
						int positionAnswerCurrentAnswar = int.Parse(optionButton.destinationWhenMove) - MyGameConstants.PREFIX_ANSWER_ID;
						
						QuestionManager.optionsInAnswer_IDs[positionAnswerCurrentAnswar] = -1;
						QuestionManager.optionsInAnswer_Texts[positionAnswerCurrentAnswar] = string.Empty;
						
						QuestionManager.options_states[i] = MyOptionStatesEnum.HINT_SHOW_LETTER;
						QuestionManager.options_answer_ids[i] = positionToBeAnswered+MyGameConstants.PREFIX_ANSWER_ID;
						
						//Show this text in the empty position
						QuestionManager.optionsInAnswer_IDs[positionToBeAnswered] = int.Parse(optionButton.id);
						QuestionManager.optionsInAnswer_Texts[positionToBeAnswered] = optionButton.text;
						
						optionButton.state = MyOptionStatesEnum.HINT_SHOW_LETTER;
						
						optionButton.destinationWhenMove = (MyGameConstants.PREFIX_ANSWER_ID+positionToBeAnswered).ToString();
						optionButton.Move(moveSpeed);
						
						flagOptionHasBeenShown = true;
						break;
					}
				}
			}
		}
		
		if(flagOptionHasBeenShown){
			GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundShowLetterHint();
		}
		
		return flagOptionHasBeenShown;
	}
	
	/// <summary>
	/// Hint dialog callback for removing a letter. The coin check happens before the search, and
	/// coins are saved only after a tile has been removed.
	/// </summary>
	private void executeHintRemoveLetter(bool execute){
		if(!execute){
			return;	
		}

		if(clickDisabled){
			return;
		}
		
		//Verify if have enough coins to buy the hint
		int coin = MyPlayerPrefsManager.loadCoin();
		// Nothing is charged when every remaining letter belongs to the answer.
		if(coin>=MyGameConstants.COIN_HINT_REMOVE_LETTER){
			if(executeHintRemoveLetter_start()){
				MyPlayerPrefsManager.saveCoin(coin-MyGameConstants.COIN_HINT_REMOVE_LETTER);
				RefreshCoinText();
				QuestionManager.saveOptionsState();
			}else{
				//All options are correct
				MyMessageDialogBoxManager dialogBox = MessageDialogBox.GetComponent<MyMessageDialogBoxManager>();
				dialogBox.MessageText = Localization.Get("AllOptionsCorrect");
				dialogBox.dialogBoxDelegate = null;
				GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.MessageDialogBox);
			}
		}else{
			MyMessageDialogBoxManager dialogBox = MessageDialogBox.GetComponent<MyMessageDialogBoxManager>();
			dialogBox.MessageText = Localization.Get("NoCoin");
			dialogBox.dialogBoxDelegate = ShowCoinShop;
			GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.MessageDialogBox);
		}
	}

	/// <summary>
	/// Retires the first NONSELECTED or SELECTED tile whose letter appears nowhere in the answer. A
	/// letter that occurs in the answer is never removed, even as a surplus copy; for example, with
	/// answer CAT and two A tiles, neither A qualifies.
	/// </summary>
	public bool executeHintRemoveLetter_start(){
		bool flagOptionHasBeenRemoved = false;
		
		//Remove the first NONSELECTED or SELECTED option whose char is not used in the answer
		for(int i=0;i<QuestionManager.optionsLength;i++){  
			if(QuestionManager.options_states[i]==MyOptionStatesEnum.NONSELECTED
			   ||
			   QuestionManager.options_states[i]==MyOptionStatesEnum.SELECTED){
				bool toBeRemoved = true;                   
				string optionText;
				for(int j=0;j<QuestionManager.answerLength;j++){
					optionText = QuestionManager.answerInString.Substring (j,1);
					if(QuestionManager.options_texts[i].Equals (optionText)){
						//Option is in answer
						toBeRemoved = false;
						break;
					}
				}
				if(toBeRemoved){
					//Option is not in answer, so should be removed
					
					GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundRemoveLetterHint();
					
					//When it was selected, the option should be removed from the answer
					if(QuestionManager.options_states[i]==MyOptionStatesEnum.SELECTED){
						// A selected tile being retired frees its slot first, using the stored
						// slot name minus PREFIX_ANSWER_ID.
						int positionAnswer = QuestionManager.options_answer_ids[i] - MyGameConstants.PREFIX_ANSWER_ID;
						
						QuestionManager.optionsInAnswer_IDs[positionAnswer] = -1;
						QuestionManager.optionsInAnswer_Texts[positionAnswer] = string.Empty;
					}
					
					// The tile keeps no slot and, in the HINT_REMOVE_LETTER state, no longer
					// responds to taps.
					QuestionManager.options_states[i] = MyOptionStatesEnum.HINT_REMOVE_LETTER;
					QuestionManager.options_answer_ids[i] = -1;
					
					GameObject go = GameObject.Find(pathOptions +"/"+ (MyGameConstants.PREFIX_OPTION_ID+i).ToString());
					MyOptionButton optionButton = go.GetComponentInChildren<MyOptionButton>();
					optionButton.state = MyOptionStatesEnum.HINT_REMOVE_LETTER;
					
					flagOptionHasBeenRemoved = true;
					break;
				}
			}
		}
		
		return flagOptionHasBeenRemoved;
		
	}
	
	/// <summary>
	/// Charges the coins and saves the solve hint before the animation starts; the coroutine runs
	/// on its own and isn't awaited.
	/// </summary>
	private void executeHintSolveQuestion(bool execute){
		if(!execute){
			return;	
		}
		
		if(clickDisabled){
			return;
		}
		
		//Verify if have enough coins to buy the hint
		int coin = MyPlayerPrefsManager.loadCoin();
		if(coin>=MyGameConstants.COIN_HINT_SOLVE_QUESTION){
			MyPlayerPrefsManager.saveCoin(coin-MyGameConstants.COIN_HINT_SOLVE_QUESTION);
			RefreshCoinText();
			QuestionManager.saveSolveQuestionHint();

			StartCoroutine(startExecuteHintSolveQuestion());
		}else{
			MyMessageDialogBoxManager dialogBox = MessageDialogBox.GetComponent<MyMessageDialogBoxManager>();
			dialogBox.MessageText = Localization.Get("NoCoin");
			dialogBox.dialogBoxDelegate = ShowCoinShop;
			GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.MessageDialogBox);
		}
	}

	/// <summary>
	/// Marks the current screen busy and blocks input. Pass one pulls every player-placed
	/// (SELECTED) letter out of the answer; pass two fills each empty slot with
	/// executeHintShowLetter_start. Both passes wait between moves except after the last slot.
	/// </summary>
	private IEnumerator startExecuteHintSolveQuestion(){
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().IsBusyCurrentScreenByScreen = true;
		clickDisabled = true;
		
		for(int i=0;i<QuestionManager.answerLength;i++){
			if(!QuestionManager.optionsInAnswer_Texts[i].Equals (" ")
			   &&
			   !QuestionManager.optionsInAnswer_Texts[i].Equals (string.Empty)){
				GameObject go = GameObject.Find(pathOptions +"/"+ QuestionManager.optionsInAnswer_IDs[i].ToString());
				// Tiles placed by a letter hint are left in place; only SELECTED tiles are taken
				// out.
				if(go.GetComponent<MyOptionButton>().state == MyOptionStatesEnum.SELECTED){
					optionsOnClick_start(go);
					if(i + 1 < QuestionManager.answerLength){
						yield return new WaitForSeconds(moveSpeed + plusAlfaWaitTime);
					}
				}
			}
		}
		
		for(int i=0;i<QuestionManager.answerLength;i++){
			if(QuestionManager.optionsInAnswer_IDs[i] == -1){
				// Each call fills the leftmost empty slot, and earlier slots are already filled,
				// so the call on slot i fills slot i.
				executeHintShowLetter_start();
				if(i + 1 < QuestionManager.answerLength){
					yield return new WaitForSeconds(moveSpeed + plusAlfaWaitTime);
				}
			}
		}
		
		// Input is enabled again before VerifyAnswer, which does nothing while clickDisabled is
		// set.
		clickDisabled = false;
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().IsBusyCurrentScreenByScreen = false;
		VerifyAnswer();
	}

	/// <summary>
	/// clickDisabled also acts as a re-entry guard here: the check runs only when input is enabled,
	/// and the flag is restored afterwards. Nothing happens until every slot is filled; then a
	/// correct answer opens the end-level dialog and a wrong one blinks.
	/// </summary>
	private void VerifyAnswer(){
		if(!clickDisabled){
			clickDisabled = true;
			if(QuestionManager.verifySelectedAllOptions()){
				if(QuestionManager.verifyAnswer()){
					ShowEndLevelDialogBox();
				}else{
					//Answer is wrong. Show it
					showIncorrectAnimation(moveSpeed);
				}
			}
			clickDisabled = false;
		}
	}
		
	/// <summary>
	/// Coins for solving are added only when the database doesn't yet list this level as solved, so
	/// replaying a level pays nothing. The dialog then hands control to SelectNextLevel.
	/// </summary>
	private void ShowEndLevelDialogBox(){
		if(!QuestionManager.VerifyIfSolvedLevelFromDB()){
			MyPlayerPrefsManager.saveCoin(MyPlayerPrefsManager.loadCoin()+MyGameConstants.COIN_SOLVE_LEVEL);
			RefreshCoinText();
			QuestionManager.SaveNewSolvedLevelToDB();
		}
		MyEndLevelDialogBoxManager dialogBox = EndLevelDialogBox.GetComponent<MyEndLevelDialogBoxManager>();
		dialogBox.dialogBoxDelegate = SelectNextLevel;
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.EndLevelDialogBox);
	}
	
	/// <summary>
	/// When the solved count reaches the stage's level count and the game isn't yet marked solved,
	/// the end-game dialog opens. After the last level of the stage it goes back a screen.
	/// Otherwise the next level starts here; for example, level 4 of 10 saves level 5 to the
	/// database and prefs and restarts.
	/// </summary>
	private void SelectNextLevel(){
		int levelsInStage = MyDatabaseManager.LoadNumberOfLevelsFromDB(QuestionManager.category,QuestionManager.stage);
		int solvedLevelsInStage = MyDatabaseManager.GetNumberOfSolvedLevelFromDB(QuestionManager.category,QuestionManager.stage);
		if(solvedLevelsInStage >= levelsInStage && !QuestionManager.VerifyIfSolvedGameFromDB()){
			MyDatabaseManager.SaveLastPlayLevelToDB(QuestionManager.category,QuestionManager.stage,1);
			ShowEndGameDialogBox();
		}else{
			// After the stage's last level, last-played is reset to level 1 before leaving.
			if(levelsInStage <= QuestionManager.level){
				MyDatabaseManager.SaveLastPlayLevelToDB(QuestionManager.category,QuestionManager.stage,1);
				GameObject.Find("GameManager").GetComponent<MyScreensLoader>().GoBack();
			}else{
				MyDatabaseManager.SaveLastPlayLevelToDB(QuestionManager.category,QuestionManager.stage,QuestionManager.level+1);
				MyPlayerPrefsManager.saveLevelToPlay(QuestionManager.level+1);
				StartQuestion();
			}
		}
	}
	
	/// <summary>
	/// Opens the end-stage dialog; closing it runs SelectNextStage.
	/// </summary>
	private void ShowEndStageDialogBox(){
		MyEndStageDialogBoxManager dialogBox = EndStageDialogBox.GetComponent<MyEndStageDialogBoxManager>();
		dialogBox.dialogBoxDelegate = SelectNextStage;
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.EndStageDialogBox);
	}
	
	/// <summary>
	/// The end-game dialog opens only when every stage in the category counts as solved and the
	/// game isn't already marked solved; otherwise the stage chooser opens.
	/// </summary>
	private void SelectNextStage(){
		int stagesInCategory = MyDatabaseManager.LoadNumberOfStagesFromDB(QuestionManager.category);
		int solvedStagesInCategory = MyDatabaseManager.GetNumberOfSolvedStagesFromDB(QuestionManager.category);
		if(solvedStagesInCategory >= stagesInCategory && !QuestionManager.VerifyIfSolvedGameFromDB()){
			ShowEndGameDialogBox();
		}else{
			GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenSpecificScreen(MyScreensEnum.ChooseStageScreen);
		}
	}
	
	/// <summary>
	/// Opens the end-category dialog; closing it runs SelectNextCategory.
	/// </summary>
	private void ShowEndCategoryDialogBox(){
		MyEndCategoryDialogBoxManager dialogBox = EndCategoryDialogBox.GetComponent<MyEndCategoryDialogBoxManager>();
		dialogBox.dialogBoxDelegate = SelectNextCategory;
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.EndCategoryDialogBox);
	}
	
	/// <summary>
	/// Same rule as the stage check, applied to categories; otherwise the category chooser opens.
	/// </summary>
	private void SelectNextCategory(){
		int categories = MyDatabaseManager.LoadNumberOfCategoriesFromDB();
		int solvedCategories = MyDatabaseManager.GetNumberOfSolvedCategoriesFromDB();
		if(solvedCategories >= categories && !QuestionManager.VerifyIfSolvedGameFromDB()){
			ShowEndGameDialogBox();
		}else{
			GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenSpecificScreen(MyScreensEnum.ChooseCategoryScreen);
		}
	}
	
	/// <summary>
	/// The game is saved as solved before the dialog opens; closing it returns to the start screen.
	/// </summary>
	private void ShowEndGameDialogBox(){
		QuestionManager.SaveNewSolvedGameToDB();
		MyEndGameDialogBoxManager dialogBox = EndGameDialogBox.GetComponent<MyEndGameDialogBoxManager>();
		dialogBox.dialogBoxDelegate = SelectNextGame;
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.EndGameDialogBox);
	}
	
	private void SelectNextGame(){
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenSpecificScreen(MyScreensEnum.StartScreen);
	}
	
	private void ShowCoinShop(){
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.CoinShopDialogBox);
	}
	
	/// <summary>
	/// Each hint button fills the shared hint dialog with its title, a message containing the
	/// price, its hint type and the callback to run; taps are ignored while input is blocked.
	/// </summary>
	private void SolveHintButtonOnClick(GameObject receivedGO){
		if(clickDisabled){
			return;
		}
		
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		MyHintDialogBoxManager dialogBox = HintDialogBox.GetComponent<MyHintDialogBoxManager>();
		dialogBox.TitleText = Localization.Get("HintSolveTitle");
		dialogBox.MessageText = string.Format(Localization.Get("HintSolveMessage"),MyGameConstants.COIN_HINT_SOLVE_QUESTION.ToString());
		dialogBox.HintType = MyHintEnum.HINT_SOLVE_QUESTION;
		dialogBox.dialogBoxDelegate = executeHintSolveQuestion;
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.HintDialogBox);
	}
	
	private void ShowLetterHintButtonOnClick(GameObject receivedGO){
		if(clickDisabled){
			return;
		}
		
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		MyHintDialogBoxManager dialogBox = HintDialogBox.GetComponent<MyHintDialogBoxManager>();
		dialogBox.TitleText = Localization.Get("HintShowLetterTitle");
		dialogBox.MessageText = string.Format(Localization.Get("HintShowLetterMessage"),MyGameConstants.COIN_HINT_SHOW_LETTER.ToString());
		dialogBox.HintType = MyHintEnum.HINT_SHOW_LETTER;
		dialogBox.dialogBoxDelegate = executeHintShowLetter;
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.HintDialogBox);
	}
	
	private void RemoveLetterHintButtonOnClick(GameObject receivedGO){
		if(clickDisabled){
			return;
		}
		
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		MyHintDialogBoxManager dialogBox = HintDialogBox.GetComponent<MyHintDialogBoxManager>();
		dialogBox.TitleText = Localization.Get("HintRemoveLetterTitle");
		dialogBox.MessageText = string.Format(Localization.Get("HintRemoveLetterMessage"),MyGameConstants.COIN_HINT_REMOVE_LETTER.ToString());
		dialogBox.HintType = MyHintEnum.HINT_REMOVE_LETTER;
		dialogBox.dialogBoxDelegate = executeHintRemoveLetter;
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.HintDialogBox);
	}
	
	/// <summary>
	/// A saved setting of 0 means the hint buttons are visible: each tap animates them to the other
	/// state and saves the flipped value.
	/// </summary>
	private void HintsButtonOnClick(GameObject receivedGO){
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		
		if(MyPlayerPrefsManager.loadShowHintSetting()==0){
			HideButtonWithAnimation(SolveHintButton);
			HideButtonWithAnimation(ShowLetterHintButton);
			HideButtonWithAnimation(RemoveLetterHintButton);
			MyPlayerPrefsManager.saveShowHintSetting(1);
		}else{
			ShowButtonWithAnimation(SolveHintButton);
			ShowButtonWithAnimation(ShowLetterHintButton);
			ShowButtonWithAnimation(RemoveLetterHintButton);
			MyPlayerPrefsManager.saveShowHintSetting(0);
		}
	}
	
	private void ShowOrHideHintButtons(){
		if(MyPlayerPrefsManager.loadShowHintSetting()==0){
			SolveHintButton.SetActive(true);
			ShowLetterHintButton.SetActive(true);
			RemoveLetterHintButton.SetActive(true);
		}else{
			SolveHintButton.SetActive(false);
			ShowLetterHintButton.SetActive(false);
			RemoveLetterHintButton.SetActive(false);
		}
	}
	
	/// <summary>
	/// Activates the button, snaps it to zero scale, then bounces it up to full size over 0.3
	/// seconds.
	/// </summary>
	private void ShowButtonWithAnimation(GameObject button){
		button.SetActive(true);
		TweenScale tweenScaleAnimationClose = TweenScale.Begin (button, 0f, new Vector3 (0f, 0f, 0f));
		tweenScaleAnimationClose.Play (true);
		tweenScaleAnimationClose = TweenScale.Begin (button, 0.3f, new Vector3 (1f, 1f, 1f));
		tweenScaleAnimationClose.method = UITweener.Method.BounceIn;
		tweenScaleAnimationClose.Play (true);
	}
	
	/// <summary>
	/// Shrinks the button over 0.3 seconds; NGUI then calls DesactivateButton on this object by
	/// name to deactivate it, so the string must match that method's name.
	/// </summary>
	private void HideButtonWithAnimation(GameObject button){
		TweenScale tweenScaleAnimationClose = TweenScale.Begin (button, 0.3f, new Vector3 (0f, 0f, 0f));
		tweenScaleAnimationClose.style = UITweener.Style.Once;
		tweenScaleAnimationClose.eventReceiver = gameObject;
		tweenScaleAnimationClose.method = UITweener.Method.BounceOut;
		tweenScaleAnimationClose.callWhenFinished = "DesactivateButton";
		tweenScaleAnimationClose.Play (true);
	}
	
	private void DesactivateButton(UITweener tw) {
		tw.gameObject.SetActive(false);
    }
	
	private void RefreshCategoryText(){
		// The category label shows the localized app name rather than the category itself.
		CategoryLabel.text = Localization.Get("AppName");
	}
	
	private void RefreshLevelText(){
		// Shows the localized word for level with the level number from player prefs, for example
		// "Level: 5".
		LevelLabel.text = Localization.Get("Level")+": "+MyPlayerPrefsManager.loadLevelToPlay();
	}
	
	private void RefreshCoinText(){
		// Coins live in player prefs, so this is called after every purchase or reward.
		CoinLabel.text = MyPlayerPrefsManager.loadCoin().ToString();
	}
} 
