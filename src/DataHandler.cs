/*
 * Holds the state every scene shares and the local SQLite table of stages. Start keeps the object
 * alive across scene loads, starts the first audio source, and points a connection string at a
 * database file in the persistent data path. On first run it creates the Stages table with three
 * seeded rows, then reads every row into the three Stages fields. Other scripts find it by its tag
 * and read or change the public counters, the stage and mode indices and the pause flag.
 * updateScore and updateStatus write back by stage name, each opening and closing its own
 * connection, and leave the Stages fields holding the values read at start.
 */
using UnityEngine;
using Mono.Data.Sqlite;
using System.Data;
using System.IO;
using UnityEngine.UI;

public class DataHandler : MonoBehaviour {
    public Text t;
    private string dbFile;
    public Stages greenLand;
    public Stages desesrtLand;
    public Stages iceLand;
    /// <summary>
    /// Read by enemy movement and gun shooting to freeze the chase and block firing.
    /// </summary>
    private bool gamePaused;
    /// <summary>
    /// Counted per kill in story mode (currentType 0); in couch mode each kill adds 5 to score
    /// instead.
    /// </summary>
    public int enemiesKilled;
    public int score;
    /// <summary>
    /// Stage index 0, 1 or 2, set by the menu; updateScore maps it to a stage name.
    /// </summary>
    public int currentStage;
    public int currentType;
    private AudioSource[] menuBackgroudMusic;

    // Use this for initialization
    void Start () {
        DontDestroyOnLoad(this);
        // Source 0 plays in the menu and source 1 during play, and stopMusic and playMusic switch
        // between them, so the object needs at least two audio sources.
        menuBackgroudMusic = GetComponents<AudioSource>();
        menuBackgroudMusic[0].Play();
        // The existence check needs the bare file path, so the "URI=file:" prefix is added only
        // after it, in both branches.
        dbFile = Application.persistentDataPath + "/shoot2survive.db";
        if (!File.Exists(dbFile)) {
            dbFile = "URI=file:" + dbFile;
            // The table must exist and be seeded before LoadLevelsData reads it.
            createdb();
            LoadLevelsData();
        } else {
            dbFile = "URI=file:" + dbFile;
            LoadLevelsData();
        }
    }

    public void stopMusic() {
        menuBackgroudMusic[0].Stop();
        menuBackgroudMusic[1].Play();
    }

    public void playMusic() {
        menuBackgroudMusic[1].Stop();
        menuBackgroudMusic[0].Play();
    }

    public void stopGamePlayMusic() {
        menuBackgroudMusic[1].Stop();
    }

    private void createdb() {
        IDbConnection dbConnection = new SqliteConnection(dbFile);
        dbConnection.Open();
        string sqlQuery = "CREATE TABLE `Stages` (`stageName` TEXT,`status` INTEGER,`highScore` INTEGER,`type` INTEGER);";
        IDbCommand dbCommand = new SqliteCommand(sqlQuery, (SqliteConnection)dbConnection);
        dbCommand.ExecuteNonQuery();
        // Only GreenLand starts with status 1; the menu treats status 0 as locked.
        sqlQuery = "insert into Stages values ('GreenLand',1,0,1);";
        dbCommand = new SqliteCommand(sqlQuery, (SqliteConnection)dbConnection);
        dbCommand.ExecuteNonQuery();
        sqlQuery = "insert into Stages values ('DesertLand',0,0,1);";
        dbCommand = new SqliteCommand(sqlQuery, (SqliteConnection)dbConnection);
        dbCommand.ExecuteNonQuery();
        sqlQuery = "insert into Stages values ('IceLand',0,0,1);";
        dbCommand = new SqliteCommand(sqlQuery, (SqliteConnection)dbConnection);
        dbCommand.ExecuteNonQuery();
        dbConnection.Close();
    }

    private void LoadLevelsData() {
        using IDbConnection dbConnection = new SqliteConnection(dbFile);
        dbConnection.Open();
        string sqlQuery = "SELECT * from stages";
        using IDbCommand dbCommand = new SqliteCommand(sqlQuery, (SqliteConnection)dbConnection);
        dbCommand.ExecuteNonQuery();
        using IDataReader reader = dbCommand.ExecuteReader();
        while (reader.Read()) {
            // Rows are matched by name, and any row that is neither GreenLand nor DesertLand lands
            // in iceLand.
            if (reader.GetString(0) == "GreenLand") {
                // Columns are passed in the order 0, 1, 3, 2, so the type column comes before
                // highScore in the Stages arguments.
                greenLand = new Stages(reader.GetString(0), reader.GetInt32(1), reader.GetInt32(3), reader.GetInt32(2));
            } else if (reader.GetString(0) == "DesertLand") {
                desesrtLand = new Stages(reader.GetString(0), reader.GetInt32(1), reader.GetInt32(3), reader.GetInt32(2));
            } else {
                iceLand = new Stages(reader.GetString(0), reader.GetInt32(1), reader.GetInt32(3), reader.GetInt32(2));
            }
        }
        dbConnection.Close();
    }

    public void setGamePause(bool pause) {
        gamePaused = pause;
    }

    public bool getGamePause() {
        return gamePaused;
    }

    public void updateScore() {
        string stageName = " ";
        // A currentStage outside 0 to 2 leaves the name as a single space, which matches no row,
        // so nothing is written.
        if (currentStage == 0) {
            stageName = greenLand.getStageName();
        } else if (currentStage == 1) {
            stageName = desesrtLand.getStageName();
        } else if (currentStage == 2) {
            stageName = iceLand.getStageName();
        }
        IDbConnection dbConnection = new SqliteConnection(dbFile);
        dbConnection.Open();
        // The stored high score is replaced by the current score whether it is higher or lower;
        // only the name goes in as a parameter.
        string sqlQuery = "UPDATE stages SET highScore=" + this.score + " WHERE stageName = @stageName";
        IDbCommand dbCommand = new SqliteCommand(sqlQuery, (SqliteConnection)dbConnection);
        IDbDataParameter stageParameter = dbCommand.CreateParameter();
        stageParameter.ParameterName = "@stageName";
        stageParameter.Value = stageName;
        dbCommand.Parameters.Add(stageParameter);
        dbCommand.ExecuteNonQuery();
        dbConnection.Close();
    }

    /// <summary>
    /// Sets status to 1 for the named row, which the menu reads as unlocked once the stages are
    /// loaded again.
    /// </summary>
    public void updateStatus(string stageName) {
        IDbConnection dbConnection = new SqliteConnection(dbFile);
        dbConnection.Open();
        string sqlQuery = "UPDATE stages SET status=" + 1 + " WHERE stageName = @stageName";
        IDbCommand dbCommand = new SqliteCommand(sqlQuery, (SqliteConnection)dbConnection);
        IDbDataParameter stageParameter = dbCommand.CreateParameter();
        stageParameter.ParameterName = "@stageName";
        stageParameter.Value = stageName;
        dbCommand.Parameters.Add(stageParameter);
        dbCommand.ExecuteNonQuery();
        dbConnection.Close();
    }
}
