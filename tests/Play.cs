// Plays the game as its player does: the built example program in a child process, a PlayerPrefs file
// written beforehand, typed commands on its input; what it printed and the saved PlayerPrefs come back.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Played
{
    public string Output;
    public Dictionary<string, string> Prefs;
    public float Float(string key) => float.Parse(Prefs[key], CultureInfo.InvariantCulture);
    /// <summary>
    /// A key missing from the save reads as 0.
    /// </summary>
    public int Int(string key) => Prefs.TryGetValue(key, out string v) ? int.Parse(v) : 0;
    /// <summary>What each run of the command printed, in order.</summary>
    public string[] All(string command) => Output.Split("\n> ").Where(p => p.StartsWith(command + "\n") || p == command).ToArray();
    /// <summary>The output printed by the command, up to the next command.</summary>
    public string After(string command)
    {
        // The last run of the command is used, and the returned text starts at its "> " prompt.
        int at = Output.LastIndexOf("> " + command + "\n", StringComparison.Ordinal);
        Assert.True(at >= 0, "no command " + command);
        int end = Output.IndexOf("\n> ", at + 2, StringComparison.Ordinal);
        return end < 0 ? Output.Substring(at) : Output.Substring(at, end - at);
    }
}

/// <summary>A PlayerPrefs file: values and the dates DateEvents keeps.</summary>
public sealed class Save
{
    readonly StringBuilder text = new StringBuilder();
    int dates;
    public Save Set(string key, object value)
    {
        // Any value other than int or float is saved as a string.
        string type = value is int ? "int" : value is float ? "float" : "string";
        text.Append(key + "\t" + type + "\t" + Convert.ToString(value, CultureInfo.InvariantCulture) + "\n");
        return this;
    }
    /// <summary>
    /// Each date takes the next SavedTime_Key_N index, whose value names the key. The date itself
    /// is written in the current culture's format.
    /// </summary>
    public Save Date(string key, DateTime date) => Set("SavedTime_Key_" + dates++, key).Set(key, date.ToString());
    /// <summary>A finished first tutorial: an adult Pink_Simple, food 0 in the menu, all stats just filled.</summary>
    public static Save Done(int age = (int)eAxolotlAge.ADULT, int paths = 1, int coins = 0) => new Save().Set("FIRST_TUTORIAL_", "DONE").Set("ForceFoodId1", 1).Set("SlotFood_0", 0)
        .Set("AXOLOTLAGE_", age).Set("EXPERIENCE_", 0f).Set("AXOLOTLTYPE_ID_", (int)eAxolType.Pink_Simple).Set("SERPENTPATH_COUNT", paths).Set("MONEY_AMMOUNT_", coins);
    /// <summary>
    /// All three timers start now, so love, food and clean begin full.
    /// </summary>
    public Save Full() => Date("LoveTimerStart", DateTime.Now).Date("HungerTimeStart", DateTime.Now).Date("CleanTimerStart", DateTime.Now);
    public override string ToString() => text.ToString();
}

public static class Play
{
    public static Played Run(string commands, Save save = null)
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, save?.ToString() ?? "");
        var start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Example.dll") + "\" \"" + file + "\"")
        { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
        using Process p = Process.Start(start);
        // Stderr is drained in the background while stdin is written and stdout read, so that
        // neither pipe can fill up and stall the child.
        var error = p.StandardError.ReadToEndAsync();
        // Carriage returns are dropped and a final quit is added, so the game ends and saves
        // without the test typing it.
        p.StandardInput.Write(commands.Replace("\r", "") + "\nquit\n");
        p.StandardInput.Close();
        // Errors are appended after the regular output, so an exception from either stream fails
        // the check below.
        string output = p.StandardOutput.ReadToEnd() + error.Result;
        p.WaitForExit();
        // Only key, type and value lines count, and the type column is dropped. A key that appears
        // twice makes ToDictionary throw.
        var prefs = File.ReadAllLines(file).Select(l => l.Split('\t')).Where(x => x.Length == 3).ToDictionary(x => x[0], x => x[2]);
        File.Delete(file);
        Assert.DoesNotContain("Exception", output);
        Assert.Equal(0, p.ExitCode);
        return new Played { Output = output, Prefs = prefs };
    }
}

/// <summary>The same play in the test's own process, for what only a test's own call may do
/// (a paid purchase, a ready ad): steps are typed commands or the test's calls.</summary>
public static class InProcess
{
    public static Played Run(Save save, params object[] steps)
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, save?.ToString() ?? "");
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            // Statics and the scene from an earlier test in this process must be reset before
            // Start reads the save.
            Relaunch();
            Program.Start(file);
            foreach (object step in steps)
            {
                if (step is Action call) call();
                else { Console.WriteLine("> " + step); Program.Command((string)step); }
            }
            UnityEngine.PlayerHost.Quit();
            // Quit runs first so that whatever it saves is included in the file.
            UnityEngine.PlayerHost.SavePrefs(file);
        }
        finally { Console.SetOut(console); }
        var prefs = File.ReadAllLines(file).Select(l => l.Split('\t')).Where(x => x.Length == 3).ToDictionary(x => x[0], x => x[2]);
        File.Delete(file);
        Assert.DoesNotContain("Exception", output.ToString());
        // Carriage returns are stripped so that After and All find "\n> ".
        return new Played { Output = output.ToString().Replace("\r", ""), Prefs = prefs };
    }

    /// <summary>A new launch: the previous scene unloaded, then the game's statics (events, instances, caches) as a fresh process has them.</summary>
    static void Relaunch()
    {
        UnityEngine.PlayerHost.RegisterScene(-1, "", () => { });
        // Loading an empty scene unloads the previous one.
        UnityEngine.PlayerHost.LoadScene(-1);
        foreach (Type t in typeof(ExperienceBehaviour).Assembly.GetTypes())
        {
            var fields = t.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
            // A type with any readonly static field is left untouched, both its fields and its
            // initializer.
            if (t.ContainsGenericParameters || fields.Any(f => f.IsInitOnly)) continue;
            // Constants are skipped. Value types get their default and references become null
            // before the initializer runs again.
            foreach (var f in fields.Where(f => !f.IsLiteral)) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            if (t.TypeInitializer == null) continue;
            // reflection runs a type initializer only once: call it again from emitted code
            var init = new System.Reflection.Emit.DynamicMethod("init", null, Type.EmptyTypes, t.Module, true);
            var il = init.GetILGenerator();
            il.Emit(System.Reflection.Emit.OpCodes.Call, t.TypeInitializer);
            il.Emit(System.Reflection.Emit.OpCodes.Ret);
            init.Invoke(null, null);
        }
    }
}
