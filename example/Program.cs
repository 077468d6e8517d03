// The start: a console program that plays Unity's part. It registers the scene builders, loads
// "splash" and runs the frame loop as the typed commands say, one a line:
//   look NAME SECONDS   gaze at the named object, then look away
//   wait SECONDS        let the game run
//   tilt PITCH          tilt the head: down (positive) walks forward, up (negative) walks back
//   show                the scene, its active objects, texts, sliders, the player and the stages
//   quit
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
    public static void Main() {
        Boot(Console.Out);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Execute(line, Console.Out);
    }

    /// Registers the scenes and loads the first; each scene load is printed.
    public static void Boot(TextWriter output) {
        Scenes.Register();
        Engine.onLoad = scene => output.WriteLine("loaded " + scene);
        CardboardHead.pitch = 0f;
        Engine.Start("splash");
    }

    public static void Execute(string line, TextWriter output) {
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        float number;
        bool numbered = float.TryParse(words.LastOrDefault(), NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        if (words.Length == 0) return;
        if (words[0] == "look" && words.Length == 3 && numbered) Look(words[1], number, output);
        else if (words[0] == "wait" && words.Length == 2 && numbered) Engine.Run(number);
        else if (words[0] == "tilt" && words.Length == 2 && numbered) CardboardHead.pitch = number;
        else if (words[0] == "show" && words.Length == 1) Show(output);
        else if (words[0] == "quit" && words.Length == 1) Application.Quit();
        else output.WriteLine("unknown command '" + line.Trim() + "': look NAME SECONDS, wait SECONDS, tilt PITCH, show, quit");
    }

    static void Look(string name, float seconds, TextWriter output) {
        GameObject target = GameObject.Find(name);
        if (target == null) {
            output.WriteLine("no object named '" + name + "' in view");
            return;
        }
        GazeInput gaze = Camera.main.GetComponent<GazeInput>();
        gaze.target = target;
        Engine.Run(seconds);
        // A scene loaded meanwhile took the old gaze with it.
        if (gaze != null) {
            gaze.target = null;
            Engine.Step();
        }
    }

    static void Show(TextWriter output) {
        output.WriteLine("scene " + Application.loadedLevelName + ", sound volume " + AudioListener.volume);
        GameObject[] active = Engine.Objects.ToArray();
        output.WriteLine("objects: " + string.Join(", ", active.Select(o => o.name)));
        foreach (GameObject o in active) {
            foreach (Text text in o.GetComponents<Text>()) output.WriteLine("text " + o.name + ": " + text.text);
            foreach (Slider slider in o.GetComponents<Slider>())
                output.WriteLine("slider " + o.name + ": " + slider.value.ToString("0.00", CultureInfo.InvariantCulture));
        }
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player != null) {
            PlayerHealth health = player.GetComponent<PlayerHealth>();
            output.WriteLine("player health " + health.currentHealth + ", shield " + health.currentShield + ", at " + player.transform.position);
        }
        GameObject data = GameObject.FindGameObjectWithTag("DataHandler");
        DataHandler dh = data == null ? null : data.GetComponent<DataHandler>();
        if (dh == null || dh.greenLand == null) return;
        output.WriteLine("kills " + dh.enemiesKilled + ", score " + dh.score + ", mode " + (dh.currentType == 0 ? "story" : "couch") + ", stage " + dh.currentStage);
        foreach (Stages stage in new[] { dh.greenLand, dh.desesrtLand, dh.iceLand })
            output.WriteLine("stage " + stage.getStageName() + ": " + (stage.getStageStatus() == 0 ? "locked" : "open") + ", high score " + stage.getStageHighScore());
    }
}
