// Does the Unity player's part: builds the scene's objects, sends the engine's messages and turns
// typed lines into the user's clicks.
using System;
using System.Collections.Generic;
using SimpleFileBrowser;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Launcher {
    public static void Main() {
        // The prefab keeps its LayoutLogic, RawImage and TextMeshProUGUI as its own components, so
        // the stub's Instantiate points each copy's LayoutLogic fields at that copy's own image
        // and text.
        FileManager fileManager = new GameObject().AddComponent<FileManager>();
        fileManager.Content = new GameObject();
        fileManager.ErrorUI = new GameObject().AddComponent<TextMeshProUGUI>();
        fileManager.GameInstancePrefab = new GameObject();
        LayoutLogic prefab = fileManager.GameInstancePrefab.AddComponent<LayoutLogic>();
        prefab.GameTexture = fileManager.GameInstancePrefab.AddComponent<RawImage>();
        prefab.Name = fileManager.GameInstancePrefab.AddComponent<TextMeshProUGUI>();
        UILogic uiLogic = new GameObject().AddComponent<UILogic>();
        uiLogic.canvas = new GameObject();

        // Every behaviour gets Awake before any gets Start, FileManager first in each pass, as the
        // engine orders the two messages.
        MonoBehaviour[] behaviours = { fileManager, uiLogic };
        foreach (MonoBehaviour behaviour in behaviours) {
            behaviour.SendMessage("Awake");
        }
        foreach (MonoBehaviour behaviour in behaviours) {
            behaviour.SendMessage("Start");
        }

        // This is Content's own child list, not a copy, so rows added or removed later show up
        // here and in the printout below.
        List<Transform> rows = fileManager.Content.transform.children;
        // Row numbers start at 1: "play 2" gives the second child, and a non-number or
        // out-of-range number throws, which the catch below prints.
        LayoutLogic Row(string number) => rows[int.Parse(number) - 1].gameObject.GetComponent<LayoutLogic>();
        string line;
        while ((line = Console.ReadLine()) != null && line != "quit") {
            // The split stops after the first space, so "pick /games/Bar Baz.sh" keeps "/games/Bar
            // Baz.sh" whole.
            string[] words = line.Split(' ', 2);
            try {
                switch (words[0]) {
                    case "browse": uiLogic.Browse(); break;
                    // Picking only stores the path; the following Step lets any coroutine whose
                    // wait is over carry on.
                    case "pick": FileBrowser.Result = new[] { words[1] }; break;
                    case "play": Row(words[1]).PlayGame(); break;
                    case "del": Row(words[1]).DelGame(); break;
                }
            } catch (Exception e) {
                Console.WriteLine(e.Message);
            }
            // One frame runs per input line, even after an unknown command or a caught error.
            MonoBehaviour.Step();
            for (int i = 0; i < rows.Count; i++) {
                Console.WriteLine((i + 1) + ". " + rows[i].gameObject.GetComponent<TextMeshProUGUI>().text);
            }
            if (fileManager.ErrorUI.text != "") {
                Console.WriteLine(fileManager.ErrorUI.text);
            }
        }
        // Sent once the loop ends, on "quit" or at the end of input alike.
        fileManager.SendMessage("OnApplicationQuit");
    }
}
