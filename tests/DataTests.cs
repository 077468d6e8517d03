using System.IO;
using UnityEngine;
using Xunit;

public class DataTests : GameTest {
    DataHandler StartDataHandler() {
        Engine.Register("data", () => {
            GameObject go = new GameObject("DataHandler") { tag = "DataHandler" };
            go.AddComponent<AudioSource>();
            go.AddComponent<AudioSource>();
            go.AddComponent<DataHandler>();
        });
        Engine.Start("data");
        Engine.Step();
        return GameObject.FindGameObjectWithTag("DataHandler").GetComponent<DataHandler>();
    }

    [Fact]
    public void FirstRunCreatesTheStagesAndUpdatesChangeTheRows() {
        DataHandler dh = StartDataHandler();
        Assert.True(File.Exists(Path.Combine(dataPath, "shoot2survive.db")));
        Assert.Equal("GreenLand", dh.greenLand.getStageName());
        Assert.Equal(1, dh.greenLand.getStageStatus());
        Assert.Equal("DesertLand", dh.desesrtLand.getStageName());
        Assert.Equal(0, dh.desesrtLand.getStageStatus());
        Assert.Equal("IceLand", dh.iceLand.getStageName());

        dh.currentStage = 1;
        dh.score = 35;
        dh.updateScore();
        dh.updateStatus("IceLand");

        DataHandler reloaded = StartDataHandler();
        Assert.Equal(35, reloaded.desesrtLand.getStageHighScore());
        Assert.Equal(0, reloaded.desesrtLand.getStageStatus());
        Assert.Equal(0, reloaded.iceLand.getStageHighScore());
        Assert.Equal(1, reloaded.iceLand.getStageStatus());
    }
}
