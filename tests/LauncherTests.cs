/*
 * Drives Launcher.Main end to end with scripted console input. The tests check the printed rows,
 * the error line, a started script, and a save file read back by a later run in the same
 * directory.
 */
using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

public class LauncherTests {
    public LauncherTests() {
        // The save file is joined onto the folder's name, so the folder sits in a temporary one of its own.
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().CreateSubdirectory("launcher").FullName);
    }

    /// <summary>
    /// Main reads until the input runs out, so each Run returns after the last line; the captured
    /// output includes the listing printed after each line.
    /// </summary>
    static string Run(string input) {
        StringWriter output = new StringWriter();
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        Launcher.Main();
        return output.ToString();
    }

    [Fact]
    public void AddingNamesRowsAfterFilesAndRefusesAPathAlreadyListed() {
        string output = Run("browse\npick /games/Foo.exe\nbrowse\npick /games/Bar Baz.sh\nbrowse\npick /games/Foo.exe\n");
        // The row names come from the file names without their extensions; the third pick repeats
        // a path, so only the error is added.
        Assert.EndsWith("\n1. Foo\n2. Bar Baz\nERROR: Game already exist\n", output);
    }

    [Fact]
    public void RemovingTakesTheRowAwayForThisAndTheNextRun() {
        Assert.EndsWith("\n1. Bar\n", Run("browse\npick /games/Foo.exe\nbrowse\npick /games/Bar.exe\ndel 1\nquit\n"));
        // A blank line prints only the list that was loaded, so this shows what the previous run
        // left.
        Assert.Equal("1. Bar\n", Run("\n"));
    }

    [Fact]
    public void PlayingStartsTheFile() {
        File.WriteAllText("game.sh", "#!/bin/sh\ntouch played\n");
        File.SetUnixFileMode("game.sh", UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        Run("browse\npick " + Path.GetFullPath("game.sh") + "\nplay 1\n");
        // The script runs apart from the test, so the test polls up to 10 seconds for "played".
        Assert.True(SpinWait.SpinUntil(() => File.Exists("played"), 10000));
    }

    [Fact]
    public void KeepingReadsTheListBackAndAnEmptySaveFileAsAnEmptyList() {
        Run("browse\npick /games/Foo.exe\n");
        Assert.Equal("1. Foo\n", Run("\n"));
        // dataPath has no trailing separator, so ".../launcher" + "MyFile.json" names
        // ".../launcherMyFile.json" in the temporary parent folder.
        File.WriteAllText(Application.dataPath + "MyFile.json", "");
        Assert.Equal("", Run("\n"));
    }
}
