/*
 * Loads one quiz question, keeps the player's progress on it in memory, and records hints and
 * solved levels, stages, categories and the game in SQLite databases. loadQuestion sets category,
 * stage and level and fills every answer and option list. The save, remove and verify methods all
 * key their queries on those three fields, so loadQuestion has to run first. The answer is held as
 * parallel lists with one entry per answer slot, and the options as parallel lists with one entry
 * per option letter. Each database method opens its own MyDatabaseManager, runs its statements and
 * closes the connection before returning.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

public class MyQuestionManager : MonoBehaviour {
	
	/// <summary>
	/// Key of the loaded question. It is set by loadQuestion and used in every query below.
	/// </summary>
	[HideInInspector]
	public int category;
	[HideInInspector]
	public int stage;
	[HideInInspector]
	public int level;
	
	[HideInInspector]
	public string image1;
	[HideInInspector]
	public string image2;
	[HideInInspector]
	public string image3;
	[HideInInspector]
	public string image4;
	
	/// <summary>
	/// Stays -1 until a question is loaded, so the answer loops run zero times before that.
	/// </summary>
	[HideInInspector]
	public int answerLength = -1;
	[HideInInspector]
	public string answerInString= string.Empty;

	[HideInInspector]
	public int optionsLength = -1;
	[HideInInspector]
	public string optionsInString= string.Empty;
	
	/// <summary>
	/// One entry per answer character: the id of the option placed in that slot and its text. An
	/// empty slot is -1 with empty text, and a space uses the blank-space id.
	/// </summary>
	[HideInInspector]
	public List<int> optionsInAnswer_IDs = new List<int>();
	[HideInInspector]
	public List<string> optionsInAnswer_Texts = new List<string>();
	
	/// <summary>
	/// One entry per option letter, indexed by its position in optionsInString. options_answer_ids
	/// holds the answer slot id each option is tied to, or -1 when none.
	/// </summary>
	[HideInInspector]
	public List<MyOptionStatesEnum> options_states = new List<MyOptionStatesEnum>();
	[HideInInspector]
	public List<int> options_answer_ids = new List<int>();
	[HideInInspector]
	public List<string> options_texts = new List<string>();
	
	/// <summary>
	/// Set during loadQuestion to true when solveQuestion holds a row for the current key.
	/// </summary>
	[HideInInspector]
	public bool SolvedQuestion = false;

	
	//-------------------
	private static string EscapeSql (string value) {
		// Doubling each single quote lets the language name sit inside a quoted SQL literal. A
		// null result concatenates as empty text, giving ''.
		return value == null ? null : value.Replace ("'", "''");
	}

	//-------------------
	public void loadQuestion (int temp_category, int temp_stage, int temp_level) {

		// All later queries use these three values, so they must be set before any other method
		// here runs.
		category = temp_category;
		stage = temp_stage;
		level = temp_level;

		/*-----------------------------*/
		/*-----------------------------*/
		// load the question for this stage and level from db file static question

		MyDatabaseManager databaseManager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_QUESTION);
		// The key values are ints, so they are concatenated without quotes.
		string SQLstatement = "Select * from QUESTION where category=" + category.ToString() 
									+ " and stage=" + stage.ToString() + " and level=" + level.ToString();
		SqliteDataReader dataReader = databaseManager.ExecuteQuery(SQLstatement);
		dataReader.Read();

		// One image column yields four names. For example, image 12 gives img12_1 through img12_4.
		image1 = "img" + dataReader["image"]+"_1";		
		image2 = "img" + dataReader["image"]+"_2";		
		image3 = "img" + dataReader["image"]+"_3";		
		image4 = "img" + dataReader["image"]+"_4";


		// Each listed language reads its own answer and options columns. Any other value falls
		// back to the English columns.
		switch (Localization.language) {
			case "English":
				answerInString = dataReader["answer_en"].ToString();
				answerLength = answerInString.Length;
				optionsInString = dataReader["options_en"].ToString();
				optionsLength = optionsInString.Length;
				break;
				
			case "Spanish":
				answerInString = dataReader["answer_es"].ToString();
				answerLength = answerInString.Length;
				optionsInString = dataReader["options_es"].ToString();
				optionsLength = optionsInString.Length;
				break;
				
			case "Portuguese":
				answerInString = dataReader["answer_pt"].ToString();
				answerLength = answerInString.Length;
				optionsInString = dataReader["options_pt"].ToString();
				optionsLength = optionsInString.Length;
				break;
				
			case "Korean":
				answerInString = dataReader["answer_ko"].ToString();
				answerLength = answerInString.Length;
				optionsInString = dataReader["options_ko"].ToString();
				optionsLength = optionsInString.Length;
				break;
				
			case "German":
				answerInString = dataReader["answer_de"].ToString();
				answerLength = answerInString.Length;
				optionsInString = dataReader["options_de"].ToString();
				optionsLength = optionsInString.Length;
				break;
				
			case "French":
				answerInString = dataReader["answer_fr"].ToString();
				answerLength = answerInString.Length;
				optionsInString = dataReader["options_fr"].ToString();
				optionsLength = optionsInString.Length;
				break;
				
			case "Italian":
				answerInString = dataReader["answer_it"].ToString();
				answerLength = answerInString.Length;
				optionsInString = dataReader["options_it"].ToString();
				optionsLength = optionsInString.Length;
				break;
				
			default:
				answerInString = dataReader["answer_en"].ToString();
				answerLength = answerInString.Length;
				optionsInString = dataReader["options_en"].ToString();
				optionsLength = optionsInString.Length;
				break;
		}
				

		dataReader.Close();
		databaseManager.CloseSqlConnection();


		/*-----------------------------*/
		/*-----------------------------*/
		// load options state 
		
		databaseManager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_HINT);
		// The options string read above depends on the language, so saved option positions only
		// line up within the same language.
		SQLstatement = "Select * from optionsState where category=" + category.ToString() 
						+ " and stage=" + stage.ToString() + " and level=" + level.ToString()
						+ " and language='" + EscapeSql(Localization.language) + "'";
		string options_states_string = string.Empty;
		string options_answer_ids_string = string.Empty;
		dataReader = databaseManager.ExecuteQuery(SQLstatement);
		// With no saved row both strings stay empty, which skips the restore step further down.
		if (dataReader.HasRows) {
			dataReader.Read();
			options_states_string = dataReader["options_states"].ToString();
			options_answer_ids_string = dataReader["options_answer_ids"].ToString();
		} else {
			options_states_string = string.Empty;
			options_answer_ids_string = string.Empty;
		}
		
		// verify in the db if this question was already solved
		SolvedQuestion = false;
		// Solved status is not filtered by language, so a single row marks the question solved in
		// every language.
		SQLstatement = "Select * from solveQuestion where category=" + category.ToString() 
						+ " and stage=" + stage.ToString() + " and level=" + level.ToString();
		dataReader = databaseManager.ExecuteQuery(SQLstatement);
		if (dataReader.HasRows) {
			SolvedQuestion = true;
		}

		dataReader.Close();
		databaseManager.CloseSqlConnection();


		/*-----------------------------*/
		/*-----------------------------*/
		

		optionsInAnswer_IDs.Clear();
		optionsInAnswer_Texts.Clear();
		
		options_states.Clear();
		options_answer_ids.Clear();
		options_texts.Clear();
		

		// Spaces are pre-filled so only letter slots need filling. For example, "HO HO" gives five
		// slots with slot 2 already holding a space.
		for (int i = 0; i < answerLength; i++) {
			if (answerInString.Substring (i, 1).Equals (" ")) {
				optionsInAnswer_IDs.Add (MyGameConstants.PREFIX_ANSWER_BLANK_SPACE_ID);
				optionsInAnswer_Texts.Add (" ");
			} else {
				optionsInAnswer_IDs.Add (-1);
				optionsInAnswer_Texts.Add (string.Empty);
			}
		}

		// Each character of the options string becomes one option, unselected and not linked to
		// any slot.
		for (int i = 0; i < optionsLength; i++) {
			options_states.Add (MyOptionStatesEnum.NONSELECTED);
			options_answer_ids.Add(-1);
			options_texts.Add (optionsInString.Substring (i, 1));
		}
		
		if (options_states_string.Length > 0)
		{
			// Saved strings end with ':', so Split yields one extra empty element. The loop reads
			// only the first optionsLength entries.
			string[] only_states = options_states_string.Split(':');
			string[] only_ids = options_answer_ids_string.Split(':');
			for (int i = 0; i < optionsLength; i++)
			{
				// Enum.Parse requires each saved name to match a MyOptionStatesEnum member
				// exactly.
				options_states[i] = (MyOptionStatesEnum)Enum.Parse(typeof(MyOptionStatesEnum),only_states[i]);
				options_texts[i] = optionsInString.Substring (i, 1);
				options_answer_ids[i] = int.Parse (only_ids [i]);
				// update options in answer lists (ids and texts), and set hint states to HINT_SHOW_LETTER
				if (options_states[i] == MyOptionStatesEnum.HINT_SHOW_LETTER) {
					// The stored answer id minus PREFIX_ANSWER_ID gives the slot index. For
					// example, option 3 holding PREFIX_ANSWER_ID + 0 puts id PREFIX_OPTION_ID + 3
					// and its letter into slot 0. HINT_REMOVE_LETTER entries only get their state
					// restored.
					optionsInAnswer_IDs[options_answer_ids[i] - MyGameConstants.PREFIX_ANSWER_ID] = MyGameConstants.PREFIX_OPTION_ID + i;
					optionsInAnswer_Texts[options_answer_ids[i] - MyGameConstants.PREFIX_ANSWER_ID] = optionsInString.Substring (i, 1);
				}
				
			}
		}
	}
	
	//-------------------
	public bool verifySelectedAllOptions () {
		// Space slots hold " " and count as filled. With no slots at all the method returns true.
		for (int i = 0; i < optionsInAnswer_Texts.Count; i++) {
			if (optionsInAnswer_Texts [i].Equals (string.Empty)) {
				return false;
			}
		}
		return true;
	}
/*-----------------------------*/
/*-----------------------------*/
	
	//-------------------
	public void saveOptionsState () {

		// create a string with the options states to save in db
		MyDatabaseManager databaseManager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_HINT);

		// Deleting before inserting keeps at most one state row per question and language.
		string SQLstatement = "Delete from optionsState where category=" + category.ToString() 
									+ " and stage=" + stage.ToString() + " and level=" + level.ToString()
									+ " and language='" + EscapeSql(Localization.language) + "'";
		databaseManager.ExecuteQuery(SQLstatement);
		
		string options_states_string=string.Empty;
		string options_answer_ids_string=string.Empty;
		for (int i = 0; i < optionsLength; i++) {

			// Only hint states are saved; any other state is written as NONSELECTED with id -1, so
			// the player's own placements are not restored. Each entry ends with ':'. For example,
			// three options give "NONSELECTED:HINT_SHOW_LETTER:NONSELECTED:" and "-1:<answer
			// id>:-1:".
			if (options_states[i] == MyOptionStatesEnum.HINT_SHOW_LETTER 
				|| options_states[i] == MyOptionStatesEnum.HINT_REMOVE_LETTER) {
				options_states_string += options_states[i].ToString() + ":";
				options_answer_ids_string += options_answer_ids[i] + ":";
			} else {
				options_states_string += MyOptionStatesEnum.NONSELECTED.ToString () + ":";
				options_answer_ids_string += "-1:";
			}
		}
		
		SQLstatement="Insert into optionsState (category, stage, level, options_states, options_answer_ids, language)";
		// Both strings hold one entry per option, which loadQuestion relies on when it indexes
		// them by option position.
		SQLstatement=SQLstatement +" values ("+category.ToString()+","+stage.ToString()+","+level.ToString()+",'"+options_states_string+"','"+options_answer_ids_string+"','"+EscapeSql(Localization.language)+"')";
		databaseManager.ExecuteQuery(SQLstatement);
		
		databaseManager.CloseSqlConnection();
	}

	//-------------------
	public void removeOptionsState () {

		MyDatabaseManager databaseManager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_HINT);

		// This delete has no language filter, so the rows for every language of this question are
		// removed.
		string SQLstatement = "Delete from optionsState where category=" + category.ToString() 
									+ " and stage=" + stage.ToString() + " and level=" + level.ToString();
		databaseManager.ExecuteQuery(SQLstatement);
		
		databaseManager.CloseSqlConnection();
	}

	//-------------------
	public void saveSolveQuestionHint () {
		MyDatabaseManager databaseManager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_HINT);

		// Deleting first means repeated calls leave a single row, and loadQuestion only checks
		// that a row exists.
		string SQLstatement = "Delete from solveQuestion where category=" + category.ToString() 
									+ " and stage=" + stage.ToString() + " and level=" + level.ToString();
		databaseManager.ExecuteQuery(SQLstatement);

		SQLstatement="Insert into solveQuestion (category, stage, level)";
		SQLstatement=SQLstatement +" values ("+category.ToString()+","+stage.ToString()+","+level.ToString()+")";
		databaseManager.ExecuteQuery(SQLstatement);

		databaseManager.CloseSqlConnection();
	}

	//-------------------
	public void removeSolveQuestionHint () {
		MyDatabaseManager databaseManager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_HINT);

		string SQLstatement = "Delete from solveQuestion where category=" + category.ToString() 
									+ " and stage=" + stage.ToString() + " and level=" + level.ToString();
		databaseManager.ExecuteQuery(SQLstatement);

		databaseManager.CloseSqlConnection();
	}

/*-----------------------------*/
/*-----------------------------*/

	//-------------------
	public bool verifyAnswer() {

		string userString = string.Empty;
		
		// Joins every slot text in order. The pre-filled spaces make the result line up with the
		// stored answer string.
		for (int i = 0; i < answerLength; i++) {
			userString += optionsInAnswer_Texts[i];
		}

		// string.Equals is ordinal and case-sensitive, so the letters must match the stored
		// answer's case exactly.
		if (userString.Equals (answerInString)) {
			return true;
		}

		return false;
	}
	
/*-----------------------------*/
/*-----------------------------*/

	//--------------
	public void SaveNewSolvedLevelToDB() {

		MyDatabaseManager databaseManager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE);

		// Deleting before inserting keeps one row per level, so solving it again adds no
		// duplicate. The stage, category and game methods below follow the same pattern.
		string SQLstatement = "Delete from SolvedLevels where category=" + category
									+ " and stage=" + stage + " and level=" + level;
		databaseManager.ExecuteQuery(SQLstatement);

		SQLstatement = "Insert into SolvedLevels (category, stage, level)";
		SQLstatement = SQLstatement + " values (" + category + ", " + stage + ", " + level + ")";
		databaseManager.ExecuteQuery(SQLstatement);

		databaseManager.CloseSqlConnection();
	}

	//--------------
	public void SaveNewSolvedStageToDB() {
		
		MyDatabaseManager databaseManager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE);
		
		string SQLstatement = "Delete from SolvedStages where category=" + category + " and stage=" + stage;
		databaseManager.ExecuteQuery(SQLstatement);
		
		SQLstatement = "Insert into SolvedStages (category, stage)";
		SQLstatement = SQLstatement + " values (" + category + ", " + stage + ")";
		databaseManager.ExecuteQuery(SQLstatement);
		
		databaseManager.CloseSqlConnection();
	}
	
	//--------------
	public void SaveNewSolvedCategoryToDB() {
		
		MyDatabaseManager databaseManager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE);
		
		string SQLstatement = "Delete from SolvedCategories where category=" + category;
		databaseManager.ExecuteQuery(SQLstatement);
		
		SQLstatement = "Insert into SolvedCategories (category)";
		SQLstatement = SQLstatement + " values (" + category + ")";
		databaseManager.ExecuteQuery(SQLstatement);
		
		databaseManager.CloseSqlConnection();
	}
	
	//--------------
	public void SaveNewSolvedGameToDB() {
		
		MyDatabaseManager databaseManager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE);

		// The game row uses a fixed name, but VerifyIfSolvedGameFromDB counts every row in the
		// table, not only this name.
		string SQLstatement = "Delete from SolvedGames where game_name='Christmas Quiz'";
		databaseManager.ExecuteQuery(SQLstatement);
		
		SQLstatement = "Insert into SolvedGames (game_name)";
		SQLstatement = SQLstatement + " values ('Christmas Quiz')";
		databaseManager.ExecuteQuery(SQLstatement);
		
		databaseManager.CloseSqlConnection();
	}
		
	//-------------------
	public bool VerifyIfSolvedLevelFromDB() {

		MyDatabaseManager databaseManager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE);
		
		// COUNT(*) returns exactly one row, so a single Read is enough. Any positive count means
		// the level is solved.
		string SQLstatement = "Select COUNT(*) as NumberOfRows from SolvedLevels where category=" + category
									+ " and stage=" + stage + " and level=" + level;
		SqliteDataReader dataReader = databaseManager.ExecuteQuery(SQLstatement);
		dataReader.Read();
		int result = int.Parse(dataReader["NumberOfRows"].ToString());
		dataReader.Close();
		databaseManager.CloseSqlConnection();
		
		if (result > 0)
			return true;
		
		return false;
	}

	//-------------------
	public bool VerifyIfSolvedStageFromDB() {
		
		MyDatabaseManager databaseManager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE);
		
		// Same count check, keyed on category and stage.
		string SQLstatement = "Select COUNT(*) as NumberOfRows from SolvedStages where category=" + category
									+ " and stage=" + stage;
		SqliteDataReader dataReader = databaseManager.ExecuteQuery(SQLstatement);
		dataReader.Read();
		int result = int.Parse(dataReader["NumberOfRows"].ToString());
		dataReader.Close();
		databaseManager.CloseSqlConnection();
		
		if (result > 0)
			return true;
		
		return false;
	}
	
	//-------------------
	public bool VerifyIfSolvedCategoryFromDB() {
		
		MyDatabaseManager databaseManager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE);
		
		string SQLstatement = "Select COUNT(*) as NumberOfRows from SolvedCategories where category=" + category;
		SqliteDataReader dataReader = databaseManager.ExecuteQuery(SQLstatement);
		dataReader.Read();
		int result = int.Parse(dataReader["NumberOfRows"].ToString());
		dataReader.Close();
		databaseManager.CloseSqlConnection();
		
		if (result > 0)
			return true;
		
		return false;
	}
	
	//-------------------
	public bool VerifyIfSolvedGameFromDB() {
		
		MyDatabaseManager databaseManager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE);
		
		// No filter is applied: any row in SolvedGames makes this method return true.
		string SQLstatement = "Select COUNT(*) as NumberOfRows from SolvedGames";
		SqliteDataReader dataReader = databaseManager.ExecuteQuery(SQLstatement);
		dataReader.Read();
		int result = int.Parse(dataReader["NumberOfRows"].ToString());
		dataReader.Close();
		databaseManager.CloseSqlConnection();
		
		if (result > 0)
			return true;
		
		return false;
	}


	
}
