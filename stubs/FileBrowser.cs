// Stand-in for the SimpleFileBrowser asset: only what UILogic calls, shown on the console.
using System;
using System.IO;

namespace SimpleFileBrowser;

public class FileBrowser {
    public static FileBrowser Instance = new FileBrowser();
    // Null until the user chooses a file, then that one path.
    public static string[] Result;
    string path;

    public void OnPathChanged(string newPath) {
        path = newPath;
    }

    public void RefreshFiles(bool pathChanged) {
        if (Directory.Exists(path)) {
            foreach (string entry in Directory.GetFileSystemEntries(path)) {
                Console.WriteLine(entry);
            }
        }
    }

    public void Res() {
        Result = null;
    }
}
