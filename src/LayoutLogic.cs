/*
 * Shows one game entry as a row, and lets that row launch the game's path or remove the entry.
 */
using System.Diagnostics;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LayoutLogic : MonoBehaviour {
    public RawImage GameTexture;
    public TextMeshProUGUI Name;

    Game Game;
    #region Methods
    public void SetGame(Game game) {
        Game = game;
        GameTexture.texture = game.icon;
        Name.text = game.name;
    }

    /// <summary>
    /// Removes the entry from the saved list first, then destroys this row.
    /// </summary>
    public void DelGame() {
        FileManager.instance.DelGame(Game);
        Destroy(gameObject);
    }

    public void PlayGame() {
        Process.Start(Game.path);
    }
    #endregion
}
