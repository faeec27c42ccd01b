/*
 * Keeps the list of game entries, loads it from a JSON file in Awake and writes it back on quit,
 * and spawns one prefab row per entry under Content. Loaded and newly chosen entries take the same
 * path into the list and onto a row, and new paths are rejected if already listed. Rows reach this
 * object through the static instance to remove their entry.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using TMPro;
using UnityEngine;
using System;

[Serializable]
public struct Game {
    public string name;
    public string path;
    public Texture2D icon;

    public Game(string Name, string Path, Texture2D texture2D = null) {
        name = Name;
        path = Path;
        icon = texture2D;
    }
}

public class FileManager : MonoBehaviour {
    public static FileManager instance;
    [SerializeField] public List<Game> games = new List<Game>();
    public GameObject Content;
    public GameObject GameInstancePrefab;

    public TextMeshProUGUI ErrorUI;

    #region Unity Methods
    /// <summary>
    /// Start runs after every Awake, so instance is not yet set while other scripts' Awake runs.
    /// </summary>
    private void Start() {
        if (instance != this) {
            instance = this;
        }
    }

    void Awake() {
        // A missing or empty file leaves the list empty and spawns no rows.
        if (!File.Exists(Application.dataPath + "MyFile.json")) {
            return;
        }

        string Data = File.ReadAllText(Application.dataPath + "MyFile.json");

        if (Data.Length == 0) {
            return;
        }

        // The wrapper class is needed because JsonUtility cannot read a bare array at the root.
        GamesToSave gamesToSave = JsonUtility.FromJson<GamesToSave>(Data);
        foreach (Game game in gamesToSave.games) {
            games.Add(game);
            
            GameObject GameObj = Instantiate(GameInstancePrefab);
            GameObj.GetComponent<LayoutLogic>().SetGame(game);
            GameObj.transform.parent = Content.transform;
        }
    }
    private void OnApplicationQuit() {
        GamesToSave gamesToSave = new GamesToSave();
        gamesToSave.games = games.ToArray();
        string JSON = JsonUtility.ToJson(gamesToSave);
        File.WriteAllText(Application.dataPath + "MyFile.json", JSON);
    }
    #endregion

    public void FileChoose(string path) {
        AddGame(path);
    }

    [Serializable]
    public class GamesToSave {
        public Game[] games;
    }

    #region Methods
    // Method to add a file to the list, if it isn't there already

    private void AddGame(string path) {
        foreach (Game game in games) {
            if (game.path.Equals(path)) {
                // Shows the message for three seconds, then clears it.
                StartCoroutine("ShowError", "Game already exist");
                return;
            }
        }
        // The display name comes from the file name, e.g. "C:/Games/Foo.exe" gives "Foo", with no
        // icon.
        Game FinalGame = new Game(Path.GetFileNameWithoutExtension(path), path);
        games.Add(FinalGame);

        GameObject GameObj = Instantiate(GameInstancePrefab);
        GameObj.GetComponent<LayoutLogic>().SetGame(FinalGame);
        GameObj.transform.parent = Content.transform;
    }

    /// <summary>
    /// Matches on path alone, removes only the first match and returns at once, so the list is not
    /// enumerated after it changes.
    /// </summary>
    public void DelGame(Game gameToDelete) {
        foreach (Game game in games) {
            if (game.path.Equals(gameToDelete.path)) {
                games.Remove(game);
                return;
            }
        }
    }

    private IEnumerator ShowError(string err) {
        ErrorUI.text = "ERROR: " + err;
        Debug.Log(err);
        yield return new WaitForSeconds(3.0f);
        ErrorUI.text = "";
    }

    #endregion
}
