// The game's scenes as Unity would load them, built in code by the start: each object holds the
// project's real components with the public fields, tags and gaze handlers that the scene holds.
// Art and sound are blank placeholders.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
    public static void Register() {
        Engine.Register("splash", Splash);
        Engine.Register("preMainMenu", PreMainMenuScene);
        Engine.Register("putVrON", PutVrOn);
        Engine.Register("MainMenu", MainMenu);
        Engine.Register("storyModeTutorial", () => Tutorial(0));
        Engine.Register("couchModeTutorial", () => Tutorial(1));
        Engine.Register("Level1OptimizedV2", () => Level(0, true));
        Engine.Register("Level1CouchOptimizedV2", () => Level(1, true));
        Engine.Register("level2", () => Level(0, false));
        Engine.Register("level2Couch", () => Level(1, false));
        Engine.Register("level3", () => Level(0, false));
        Engine.Register("level3Couch", () => Level(1, false));
        Engine.Register("Death", Death);
        Engine.Register("win", Win);
    }

    static GameObject Make(string name, Transform parent = null, string tag = "Untagged") {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent);
        return go;
    }

    static GameObject Make(string name, Vector3 position, string tag = "Untagged") {
        GameObject go = Make(name, null, tag);
        go.transform.position = position;
        return go;
    }

    static Text Label(string name, Transform parent, string text = "") {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Slider Bar(string name, Transform parent, float value) {
        Slider bar = Make(name, parent).AddComponent<Slider>();
        bar.maxValue = 100f;
        bar.value = value;
        return bar;
    }

    /// The slider that fills while its button is held, hidden until then.
    static GameObject HoldSlider(string name, Transform parent, float seconds) {
        GameObject go = Make(name, parent);
        go.AddComponent<Slider>().maxValue = seconds;
        go.SetActive(false);
        return go;
    }

    /// A button whose event trigger calls enter and exit as the gaze comes and goes.
    static GameObject Button(string name, Transform parent, Action enter, Action exit = null) {
        GameObject go = Make(name, parent);
        GazeTrigger trigger = go.AddComponent<GazeTrigger>();
        trigger.enter = enter;
        trigger.exit = exit;
        return go;
    }

    static GameObject MainCamera(Transform parent = null) {
        GameObject go = Make("Main Camera", parent, "MainCamera");
        go.AddComponent<Camera>();
        go.AddComponent<GazeInput>();
        return go;
    }

    static void Splash() {
        MainCamera();
        // Kept across scenes: source 0 is the menu music, source 1 the game music.
        GameObject data = Make("DataHandler", null, "DataHandler");
        data.AddComponent<AudioSource>();
        data.AddComponent<AudioSource>();
        data.AddComponent<DataHandler>();
        Make("Splash").AddComponent<splash>();
    }

    static void PreMainMenuScene() {
        MainCamera();
        GameObject menu = Make("PreMainMenu");
        menu.AddComponent<AudioSource>();
        PreMainMenu controller = menu.AddComponent<PreMainMenu>();
        // The icon on show tells the sound's state; looking at it switches the sound.
        controller.audioOn = Button("audioOn", menu.transform, controller.toggleAudioOff);
        controller.audioOff = Button("audioOff", menu.transform, controller.toggleAudioOn);
        controller.audioOff.SetActive(false);
        Button("exit", menu.transform, controller.exitGame);
        Button("continue", menu.transform, controller.loadLevel);
    }

    static void PutVrOn() {
        MainCamera();
        putOnVr countdown = Make("PutOnVr").AddComponent<putOnVr>();
        countdown.startTime = 5;
        countdown.slider = Make("countdownSlider", countdown.transform).AddComponent<Slider>();
        countdown.slider.maxValue = 5f;
        countdown.text = Label("countdownText", countdown.transform);
    }
