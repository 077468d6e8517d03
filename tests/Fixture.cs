using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Each test gets its own empty persistent data folder, so the game creates a new database.
public abstract class GameTest : IDisposable {
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "shoot2survive-" + Guid.NewGuid().ToString("N"));

    protected GameTest() {
        Directory.CreateDirectory(dataPath);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dataPath);
    }

    public void Dispose() {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", null);
        try { Directory.Delete(dataPath, true); } catch (IOException) { }
    }
}
