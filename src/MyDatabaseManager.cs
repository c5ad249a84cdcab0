using System.Collections.Generic;
using Mono.Data.Sqlite;

/// <summary>
/// One open SQLite connection per instance. The readers that ExecuteQuery hands out stay open until
/// CloseSqlConnection, which closes them with the connection. The static calls read the question
/// database and read and write the game-state database.
/// </summary>
public class MyDatabaseManager {
	
	private SqliteConnection dbConnection;
	private List<SqliteDataReader> dataReaders = new List<SqliteDataReader>();
	
	public MyDatabaseManager(string connectionString)
	{
		dbConnection = new SqliteConnection(connectionString);
		dbConnection.Open();
	}
	
	public SqliteDataReader ExecuteQuery(string sqlQuery, params object[] values)
	{
		SqliteCommand dbCommand = dbConnection.CreateCommand();
		dbCommand.CommandText = sqlQuery;
		// Values stand for @p0, @p1, ... in the statement.
		for (int i = 0; i < values.Length; i++)
		{
			dbCommand.Parameters.AddWithValue("@p" + i, values[i]);
		}
		SqliteDataReader dataReader = dbCommand.ExecuteReader();
		dataReaders.Add(dataReader);
		return dataReader;
	}
	
	public void CloseSqlConnection()
	{
		foreach (SqliteDataReader dataReader in dataReaders)
		{
			dataReader.Close();
		}
		dataReaders.Clear();
		dbConnection.Close();
	}
	
	/// <summary>
	/// Runs a query whose first column of the first row is a number, such as a COUNT.
	/// </summary>
	private static int ExecuteNumberQuery(string connectionString, string sqlQuery, params object[] values)
	{
		MyDatabaseManager databaseManager = new MyDatabaseManager(connectionString);
		SqliteDataReader dataReader = databaseManager.ExecuteQuery(sqlQuery, values);
		int result = dataReader.Read() ? System.Convert.ToInt32(dataReader[0]) : 0;
		databaseManager.CloseSqlConnection();
		return result;
	}
	
	//-------------------
	// LAST LEVEL PLAYED
	//-------------------
	
	/// <summary>
	/// Keeps one row per category and stage. The newest row is the last level played overall.
	/// </summary>
	public static void SaveLastPlayLevelToDB(int category, int stage, int level)
	{
		MyDatabaseManager databaseManager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE);
		databaseManager.ExecuteQuery("Delete from LastPlayLevel where category=@p0 and stage=@p1", category, stage);
		databaseManager.ExecuteQuery("Insert into LastPlayLevel (category, stage, level) values (@p0, @p1, @p2)", category, stage, level);
		databaseManager.CloseSqlConnection();
	}
	
	/// <summary>
	/// Category, stage and level of the last level played; 1, 1, 1 when nothing is saved.
	/// </summary>
	public static int[] loadLastPlayLevelFromDB()
	{
		int[] lastPlayLevel = new int[] {1, 1, 1};
		MyDatabaseManager databaseManager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE);
		SqliteDataReader dataReader = databaseManager.ExecuteQuery("Select category, stage, level from LastPlayLevel order by rowid desc limit 1");
		if (dataReader.Read())
		{
			lastPlayLevel[0] = System.Convert.ToInt32(dataReader["category"]);
			lastPlayLevel[1] = System.Convert.ToInt32(dataReader["stage"]);
			lastPlayLevel[2] = System.Convert.ToInt32(dataReader["level"]);
		}
		databaseManager.CloseSqlConnection();
		return lastPlayLevel;
	}
	
	/// <summary>
	/// The last level played in this category and stage; 1 when nothing is saved.
	/// </summary>
	public static int loadLastPlayLevelFromDB(int category, int stage)
	{
		int level = ExecuteNumberQuery(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE,
			"Select level from LastPlayLevel where category=@p0 and stage=@p1", category, stage);
		return level == 0 ? 1 : level;
	}
	
	//-------------------
	// QUESTION DATABASE
	//-------------------
	
	public static int LoadNumberOfLevelsFromDB(int category, int stage)
	{
		return ExecuteNumberQuery(MyGameConstants.DB_CONNECTION_STRING_FILE_QUESTION,
			"Select COUNT(*) from QUESTION where category=@p0 and stage=@p1", category, stage);
	}
	
	public static int LoadNumberOfStagesFromDB(int category)
	{
		return ExecuteNumberQuery(MyGameConstants.DB_CONNECTION_STRING_FILE_QUESTION,
			"Select COUNT(distinct stage) from QUESTION where category=@p0", category);
	}
	
	public static int LoadNumberOfCategoriesFromDB()
	{
		return ExecuteNumberQuery(MyGameConstants.DB_CONNECTION_STRING_FILE_QUESTION,
			"Select COUNT(distinct category) from QUESTION");
	}
	
	//-------------------
	// GAME STATE DATABASE
	//-------------------
	
	public static int GetNumberOfSolvedLevelFromDB(int category, int stage)
	{
		return ExecuteNumberQuery(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE,
			"Select COUNT(*) from SolvedLevels where category=@p0 and stage=@p1", category, stage);
	}
	
	public static int GetNumberOfSolvedStagesFromDB(int category)
	{
		return ExecuteNumberQuery(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE,
			"Select COUNT(*) from SolvedStages where category=@p0", category);
	}
	
	public static int GetNumberOfSolvedCategoriesFromDB()
	{
		return ExecuteNumberQuery(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE,
			"Select COUNT(*) from SolvedCategories");
	}
}
