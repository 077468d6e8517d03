/*
 * Checks the menu flow scene by scene. Each test sends timed command strings to Do, or starts in a
 * scene with Enter, and then checks the active Scene, UI objects found by name, the shared Data
 * fields and Engine.quit.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest {
    [Fact]
    public void SplashLoadsThePreMainMenuAfterOneSecond() {
        // Waits of 0.96 and then 0.1 seconds (1.06 in total) fall on either side of the one-second
        // switch away from splash.
        Do("wait 0.96");
        Assert.Equal("splash", Scene);
        Do("wait 0.1");
        Assert.Equal("preMainMenu", Scene);
    }

    [Fact]
    public void PreMainMenuSwitchesTheSoundAndExits() {
        // Looking at audioOn sets the volume to 0 and removes that object.
        Do("wait 1.1", "look audioOn 0.1");
        Assert.Equal(0f, AudioListener.volume);
        Assert.Null(GameObject.Find("audioOn"));
        Do("look audioOff 0.1");
        Assert.Equal(1f, AudioListener.volume);
        Do("look exit 0.1");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void PutOnVrCountsDownToTheMainMenu() {
        // With about 2 seconds of countdown gone, the text reads 3 and the slider is between 2 and
        // 2.2; another 3.1 seconds reaches MainMenu.
        Do("wait 1.1", "look continue 0.1", "wait 2");
        Assert.Equal("putVrON", Scene);
        Assert.Equal("3", Find<Text>("countdownText").text);
        Assert.InRange(Find<Slider>("countdownSlider").value, 2f, 2.2f);
        Do("wait 3.1");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void MainMenuPicksTheModeShowsTheStagesGoesBackAndExits() {
        Enter("MainMenu", 1);
        // After a 1.5 second look currentType is 1 and no stages show; after 2.2 seconds it is 0
        // and they appear.
        Do("look story 1.5");
        Assert.Equal(1, Data.currentType);
        Assert.Null(GameObject.Find("stage1"));
        Do("look story 2.2");
        Assert.Equal(0, Data.currentType);
        Assert.Equal("GreenLand", Find<Text>("stage1Text").text);
        Assert.Equal("LOCKED", Find<Text>("stage2Text").text);
        Assert.NotNull(GameObject.Find("stage1Lock"));
        Assert.Equal("", Find<Text>("stage1HighScore").text);
        Do("look back 2.2");
        Assert.Null(GameObject.Find("stage1"));
        Do("look couch 2.2");
        Assert.Equal(1, Data.currentType);
        Assert.Equal("HIGH SCORE : 0", Find<Text>("stage2HighScore").text);
        Do("look back 2.2", "look exit 3.2");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void StageOneStartsTheTutorialWhileDesertLandIsLocked() {
        Enter("MainMenu");
        Do("look story 2.2", "look stage1 3.2");
        Assert.Equal("storyModeTutorial", Scene);
        Assert.Equal(0, Data.currentStage);
    }

    [Fact]
    public void TutorialOnlyWhileDesertLandIsLocked() {
        Enter("MainMenu");
        Do("look couch 2.2", "look stage1 3.2");
        Assert.Equal("couchModeTutorial", Scene);
        // With this status set, stage1 in story mode skips the tutorial.
        Data.desesrtLand.setStageStatus(1);
        Enter("MainMenu");
        Do("look story 2.2", "look stage1 3.2");
        Assert.Equal("Level1OptimizedV2", Scene);
    }

    [Fact]
    public void LockedStageIsRefusedAndOpenStageStartsByMode() {
        Enter("MainMenu");
        // Looks of 3.5 seconds at locked stages, longer than the 3.2 that opens stage1, leave
        // MainMenu active.
        Do("look couch 2.2", "look stage2 3.5", "look stage3 3.5");
        Assert.Equal("MainMenu", Scene);
        Data.desesrtLand.setStageStatus(1);
        Enter("MainMenu");
        Do("look couch 2.2", "look stage2 3.2");
        Assert.Equal("level2Couch", Scene);
        // Stage2 gives a currentStage of 1.
        Assert.Equal(1, Data.currentStage);
    }

    [Fact]
    public void TutorialNextHeldThreeSecondsLoadsLevelOneOfTheMode() {
        Enter("couchModeTutorial", 1);
        // A 2 second look at next leaves the tutorial active.
        Do("look next 2");
        Assert.Equal("couchModeTutorial", Scene);
        Do("look next 3.2");
        Assert.Equal("Level1CouchOptimizedV2", Scene);
    }
}
