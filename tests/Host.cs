using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game as the example host does, in a new working folder (so with no saved PlayerPrefs),
// and reads what the game and its stand-ins printed.
public abstract class HostTest : IDisposable {
    /// <summary>
    /// Tests run one at a time because each swaps the process-wide Console.Out and current
    /// directory.
    /// </summary>
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();
    readonly string home = Directory.GetCurrentDirectory();
    readonly string folder = Directory.CreateTempSubdirectory("debris").FullName;

    protected HostTest() {
        Directory.SetCurrentDirectory(folder);
        Console.SetOut(output);
    }

    public void Dispose() {
        // Restore the console and leave the folder before deleting it; Windows refuses to delete
        // the current directory.
        Console.SetOut(console);
        Directory.SetCurrentDirectory(home);
        Directory.Delete(folder, true);
    }

    // Starts the game and plays the commands; returns what was printed.
    protected string Start(params string[] commands) {
        return Printed(() => {
            Program.Start();
            foreach (string command in commands) Program.Command(command);
        });
    }

    // Plays the commands; returns what was printed while they ran.
    protected string Play(params string[] commands) {
        return Printed(() => {
            foreach (string command in commands) Program.Command(command);
        });
    }

    // A whole run of the program, from its start to the end of the typed input.
    protected string Run(string input) {
        // The folder is kept, so PlayerPrefs saved earlier carry into this run.
        return Printed(() => Program.Run(new StringReader(input)));
    }

    string Printed(Action action) {
        // Only text written after this point is returned.
        int from = output.GetStringBuilder().Length;
        action();
        return output.ToString().Substring(from);
    }

    protected static string LastScreen(string printed) {
        // Screen dumps are lines starting "== "; this throws if none was printed.
        return printed.Split('\n').Last(l => l.StartsWith("== ")).Trim();
    }

    protected static T Find<T>(string name) where T : class {
        return GameObject.Find(name).GetComponent<T>();
    }

    // Puts one piece of the game scene's debris in, as SpawnScript does, and lets it start.
    protected static GameObject Spawn(Func<SpawnScript, GameObject> prefab) {
        // Cloned from the scene's SpawnScript prefab; one frame lets it start moving before the
        // test looks.
        GameObject debris = (GameObject)UnityEngine.Object.Instantiate(prefab(Find<SpawnScript>("Scripts")));
        Engine.Frame();
        return debris;
    }
}
