/*
 * Enters the win and Death scenes with chosen mode and stage values and checks what they save: the
 * next stage's unlock, the best score and reset run counters. It also checks where their buttons
 * lead.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EndMenuTests : GameTest {
    [Fact]
    public void WinInStoryUnlocksTheNextStageAndContinuesToTheMainMenu() {
        // Twenty-nine kills in mode 0 on stage 0 set DesertLand's status to 1, and entering the
        // scene resets the kill count.
        Data.enemiesKilled = 29;
        Enter("win", 0, 0);
        Assert.Equal(1, Data.desesrtLand.getStageStatus());
        Assert.Equal(0, Data.enemiesKilled);
        Do("look continue 2.2");
        Assert.Equal("MainMenu", Scene);
        Program.Boot(output);
        Engine.Step();
        Assert.Equal(1, Data.desesrtLand.getStageStatus());
        Assert.Equal(0, Data.iceLand.getStageStatus());
    }

    [Fact]
    public void CouchKeepsTheHigherScoreAndStoryUnlocksOnlyAfterTwentyNineKills() {
        Data.score = 40;
        Enter("win", 1, 1);
        Assert.Equal(40, Data.desesrtLand.getStageHighScore());
        Data.score = 20;
        Enter("Death", 1, 1);
        Assert.Equal(40, Data.desesrtLand.getStageHighScore());
        // One kill short of 29, so this mode 0 win on stage 1 leaves IceLand locked.
        Data.enemiesKilled = 28;
        Enter("win", 0, 1);
        Assert.Equal(0, Data.iceLand.getStageStatus());
        Program.Boot(output);
        Engine.Step();
        Assert.Equal(40, Data.desesrtLand.getStageHighScore());
        Assert.Equal(0, Data.greenLand.getStageHighScore());
    }

    [Fact]
    public void DeathMenuShowsTheRunAndRetriesTheSameStageAndMode() {
        Data.score = 25;
        Enter("Death", 1, 1);
        Assert.Equal("Score:25", Find<Text>("result").text);
        Assert.Equal(25, Data.desesrtLand.getStageHighScore());
        Assert.Equal(0, Data.score);
        Do("look retry 2.2");
        Assert.Equal("level2Couch", Scene);
        Data.enemiesKilled = 7;
        // In mode 0 the result shows kills out of 29 instead of the score.
        Enter("Death", 0, 2);
        Assert.Equal("BUNNIES KILLED : 7/29", Find<Text>("result").text);
        Do("look mainMenu 2.2");
        Assert.Equal("MainMenu", Scene);
    }
}
