/*
 * Boots the game on an empty data folder and checks that the DataHandler creates the database with
 * three stage rows, with only GreenLand unlocked, and plays its first audio source. It then writes
 * a score and a status, switches to the second source, and boots again to read the rows back.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class DataTests : GameTest {
    [Fact]
    public void FirstRunCreatesTheStagesAndUpdatesChangeTheRows() {
        Engine.Step();
        DataHandler dh = Data;
        Assert.True(File.Exists(Path.Combine(dataPath, "shoot2survive.db")));
        Assert.Equal("GreenLand", dh.greenLand.getStageName());
        Assert.Equal(1, dh.greenLand.getStageStatus());
        Assert.Equal("DesertLand", dh.desesrtLand.getStageName());
        Assert.Equal(0, dh.desesrtLand.getStageStatus());
        Assert.Equal("IceLand", dh.iceLand.getStageName());
        Assert.True(dh.GetComponents<AudioSource>()[0].isPlaying);

        dh.currentStage = 1;
        dh.score = 35;
        dh.updateScore();
        dh.updateStatus("IceLand");
        Enter("MainMenu");
        dh.stopMusic();
        Assert.True(dh.GetComponents<AudioSource>()[1].isPlaying);
        Assert.False(dh.GetComponents<AudioSource>()[0].isPlaying);

        // The fixture's environment variable is still set, so this second boot opens the database
        // just written.
        Program.Boot(output);
        Engine.Step();
        Assert.Equal(35, Data.desesrtLand.getStageHighScore());
        Assert.Equal(0, Data.desesrtLand.getStageStatus());
        Assert.Equal(0, Data.iceLand.getStageHighScore());
        Assert.Equal(1, Data.iceLand.getStageStatus());
    }
}
