using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Each test starts the game as the start does, with its own empty persistent data folder, so the
/// game creates a new database.
public abstract class GameTest : IDisposable {
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "shoot2survive-" + Guid.NewGuid().ToString("N"));
    protected readonly StringWriter output = new StringWriter();

    protected GameTest() {
        Directory.CreateDirectory(dataPath);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dataPath);
        Program.Boot(output);
    }

    public void Dispose() {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", null);
        try { Directory.Delete(dataPath, true); } catch (IOException) { }
    }

    protected void Do(params string[] commands) {
        foreach (string command in commands) Program.Execute(command, output);
    }

    protected static string Scene { get { return Application.loadedLevelName; } }
    protected static DataHandler Data { get { return GameObject.FindGameObjectWithTag("DataHandler").GetComponent<DataHandler>(); } }
    protected static PlayerHealth Player { get { return GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHealth>(); } }
    protected static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
    protected static int Count(string name) { return Engine.Objects.Count(o => o.name == name); }

    /// Lets the data handler start in splash, then loads the scene as the menus would, with the mode
    /// and stage they would have set.
    protected static void Enter(string scene, int type = 0, int stage = 0) {
        Engine.Step();
        Data.currentType = type;
        Data.currentStage = stage;
        Application.LoadLevel(scene);
        Engine.Step();
    }
}
