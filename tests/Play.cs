using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Assets.Scripts.GamePlay;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the start as the README does, a process a run, and reads and seeds its prefs file.</summary>
static class Play
{
    public static string NewPrefs(string name = "Tester")
    {
        string path = PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
        AppDomain.CurrentDomain.ProcessExit += (sender, e) => File.Delete(path);
        if (name != null)
            PlayerPrefs.SetString("NameOfMe", name);
        return PlayerPrefs.path;
    }

    /// <summary>
    /// Stores a game as the pause menu's Home does. Rows are strings of x (closed), . (empty) or a colour
    /// digit; rows not given are empty.
    /// </summary>
    public static void Save(int[] pieces, float score, params string[] rows)
    {
        CellInMap[] cells = new CellInMap[100];
        for (int i = 0; i < 100; i++)
        {
            char c = i / 10 < rows.Length ? rows[i / 10][i % 10] : '.';
            cells[i] = new CellInMap(c != 'x', c == 'x' || c == '.' ? 0 : c - '0');
        }
        SaveMap.SaveData(cells, score, pieces, 80, 4, 2);
        SaveMap.SaveRegister();
        SaveMap.isSaveData = false;
    }

    /// <summary>What the start printed at its start and after each command, with the lines logged on the way.</summary>
    public static string[] Run(string prefs, string proxy, params string[] commands)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Player.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            UseShellExecute = false,
        };
        start.Environment["PLAYERPREFS"] = prefs;
        start.Environment.Remove("http_proxy");
        if (proxy != null)
            start.Environment["http_proxy"] = proxy;
        using Process game = Process.Start(start);
        game.StandardInput.Write(string.Join("\n", commands) + "\n");
        game.StandardInput.Close();
        string output = game.StandardOutput.ReadToEnd();
        game.WaitForExit();
        Assert.DoesNotContain("Exception", output);
        return output.Split("\n> ");
    }

    public static string Board(string screen)
    {
        return string.Join("\n", screen.Split('\n').SkipWhile(l => !l.StartsWith("music")).Skip(1).Take(10));
    }
}
