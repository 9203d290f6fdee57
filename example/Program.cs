// Plays the engine's part: makes the three scenes by name, starts on Loading, acts on each input
// line, ends the frame and prints what is on screen.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Console.WriteLine(Start());
        string line;
        // Stops once Application.Quit has set isQuitting, or when input ends and ReadLine gives
        // null.
        while (!Application.isQuitting && (line = Console.ReadLine()) != null)
            Console.WriteLine(Run(line));
    }

    public static string Start()
    {
        // Each entry builds a scene's objects when EndFrame loads that name. Loading is a single
        // object carrying its script.
        Engine.scenes["Loading"] = () => Make("Loading").AddComponent<Loading>();
        Engine.scenes["MainMenu"] = MainMenu;
        Engine.scenes["GamePlay"] = GamePlay;
        // LoadScene only records the name, so the EndFrame after it builds the scene and sends
        // OnEnable and Start before the first status.
        SceneManager.LoadScene("Loading");
        Engine.EndFrame();
        return Status();
    }

    public static string Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A blank line or an unmatched command skips EndFrame, so no coroutine wakes and no scene
        // loads on that input.
        if (words.Length == 0 || !Act(words)) return "can't act on: " + line;
        Engine.EndFrame();
        return Status();
    }

    static bool Act(string[] words)
    {
        // Game time moves by the seconds times the time scale: "wait 5" at scale 0.001 adds 0.005,
        // and coroutines due by then resume in the EndFrame that follows.
        if (words is ["wait", var time] && float.TryParse(time, out var seconds))
        {
            Time.time += seconds * Time.timeScale;
            return true;
        }
        // Searches every object, shown or hidden, so "Name off" hides and "Name on" shows the
        // first object with that name.
        var shown = Engine.objects.FirstOrDefault(o => o.name == words[0]);
        if (words is [_, "on" or "off"] && shown != null)
        {
            shown.SetActive(words[1] == "on");
            return true;
        }
        // Each further word must be an integer: "OnLevelSelect 2" gives [2], while a word like "x"
        // gives null, and then no method is called.
        var args = words.Skip(1).Select(w => int.TryParse(w, out var n) ? (object)n : null).ToArray();
        // Tries the first script on each object in creation order. The first whose own type
        // declares a public method with that name and parameter count runs it, and its exceptions
        // come out unwrapped. A missing method gives null, which never equals a count.
        foreach (var script in Engine.objects.Select(o => o.GetComponent<MonoBehaviour>()).Where(s => s != null))
        {
            var method = script.GetType().GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (method?.GetParameters().Length != args.Length || args.Contains(null)) continue;
            method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
            return true;
        }
        return false;
    }

    static string Status()
    {
        // Lists active objects named ...Panel plus the children of SettingPanel and MainCanvas, so
        // the chosen control option and PlayUI show up.
        var status = Engine.sceneName + " | shown: " + string.Join(" ", Engine.objects.Where(o => o.activeInHierarchy
            && (o.name.EndsWith("Panel") || o.transform.parent?.gameObject.name is "SettingPanel" or "MainCanvas")).Select(o => o.name));
        var menu = Engine.objects.Select(o => o.GetComponent<LevelSelection>()).FirstOrDefault(s => s != null);
        // Levels count from 1. A button is open if it is interactable and has no shown lockimage,
        // so Level1, made without one, needs only to be interactable.
        if (menu != null)
            status += " | open levels: " + string.Join(" ", Enumerable.Range(1, menu.b.Length)
                .Where(i => menu.b[i - 1].interactable && !(menu.b[i - 1].transform.Find("lockimage")?.gameObject.activeSelf ?? false)));
        var car = RCC_Settings.Instance;
        return status + $" | time scale {Time.timeScale} | sound {(AudioListener.pause ? "off" : "on")}" + (Engine.sceneName == "GamePlay"
            ? $" | steering wheel {car.useSteeringWheelForSteering}, tilt {car.useAccelerometerForSteering}" : "");
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var made = new GameObject(name);
        if (parent) made.transform.SetParent(parent.transform);
        // Hiding here sends OnDisable, which scripts not yet enabled ignore. The scene load then
        // sends OnEnable only to shown objects, so hidden panels' scripts wake when first shown.
        made.SetActive(active);
        return made;
    }

    static void MainMenu()
    {
        var menu = Make("LevelSelection").AddComponent<LevelSelection>();
        menu.MainPanel = Make("MainPanel");
        menu.SettingPanel = Make("SettingPanel", active: false);
        menu.LevelPanel = Make("LevelPanel", active: false);
        menu.LevelPanel.AddComponent<Level_Ad>();
        menu.QuitPanel = Make("QuitPanel", active: false);
        menu.LoadingPanel = Make("LoadingPanel", active: false);
        menu.LoadingPanel.AddComponent<Loading_Ad>();
        menu.b = Enumerable.Range(1, 5).Select(i =>
        {
            var button = Make("Level" + i, menu.LevelPanel);
            // Every level but the first gets a lockimage child, and while that child is shown the
            // level is left out of open levels.
            if (i > 1) Make("lockimage", button);
            return button.AddComponent<Button>();
        }).ToArray();
        menu.Steering = Make("Steering", menu.SettingPanel);
        menu.Touch = Make("Touch", menu.SettingPanel, false);
        menu.Tilt = Make("Tilt", menu.SettingPanel, false);
        MakeSound();
    }

    static void GamePlay()
    {
        var play = Make("GameUI").AddComponent<PlayUI>();
        play.MainCanvas = Make("MainCanvas");
        Make("PlayUI", play.MainCanvas);
        play.LevelCompletePanel = Make("LevelCompletePanel", active: false);
        play.LevelPausePanel = Make("LevelPausePanel", active: false);
        play.LevelPausePanel.AddComponent<Pause>();
        play.LevelFailedPanel = Make("LevelFailedPanel", active: false);
        play.LevelFailedPanel.AddComponent<Failed>();
        MakeSound();
    }

    static void MakeSound()
    {
        var sound = Make("Sound").AddComponent<Sound>();
        sound.soundOn = new Sprite();
        sound.SoundOf = new Sprite();
        sound.soundButton = Make("SoundButton").AddComponent<Button>();
        sound.soundButton.gameObject.AddComponent<Image>();
    }
}
