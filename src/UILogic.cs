using SimpleFileBrowser;
using System.Collections;
using UnityEngine;

public class UILogic : MonoBehaviour
{
    private readonly string StartPath = "C:/";
    public GameObject canvas;

    #region Methods
    public void Browse() {
        canvas.SetActive(true);
        FileBrowser.Instance.OnPathChanged(StartPath);
        FileBrowser.Instance.RefreshFiles(true);
        StartCoroutine("FileChooseIEnumerator");
    }

    /// <summary>
    /// Tells whether the browser holds at least one selected path; null and an empty result both
    /// count as not done.
    /// </summary>
    bool FileChosen() {
        if (FileBrowser.Result == null) {
            return false;
        }
        return (FileBrowser.Result.Length > 0);
    }

    IEnumerator FileChooseIEnumerator() {
        yield return new WaitUntil(FileChosen);
        Debug.Log(FileBrowser.Result[0]);
        FileManager.instance.FileChoose(FileBrowser.Result[0]);
        // Called after reading Result[0], so the chosen path is handed on before Res() runs.
        FileBrowser.Instance.Res();
    }
    #endregion
}
