/*
 * Runs the built AntlrHelp program against temporary folders of .btrhelp files, then checks its
 * console message and the converted files it writes. Run copies the program into the folder and
 * returns all it printed.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class ProgramTests
{
    // Starts the built program in its own folder under a pseudo-terminal, since Console.ReadKey
    // throws when standard input is redirected.
    static string Run(string dir)
    {
        // The program runs from the test folder, so its files must sit beside the inputs.
        foreach (string f in new[] { "AntlrHelp.dll", "AntlrHelp.runtimeconfig.json" })
            File.Copy(Path.Combine(AppContext.BaseDirectory, f), Path.Combine(dir, f));
        var p = Process.Start(new ProcessStartInfo("script", "-qec \"dotnet AntlrHelp.dll\" /dev/null")
            { WorkingDirectory = dir, RedirectStandardInput = true, RedirectStandardOutput = true });
        p.StandardInput.Write("xyz");
        p.StandardInput.Close();
        // Reading all output before WaitForExit keeps a full pipe from stalling the child.
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return output;
    }

    [Fact]
    public void ConvertsEachFileBesideItself()
    {
        string dir = Directory.CreateTempSubdirectory("in.btrhelp").FullName;
        File.WriteAllText(Path.Combine(dir, "a.btrhelp"), "rule: x\n \t say \"hi\" now\n  odd \"kept\"\nend\n");
        File.WriteAllText(Path.Combine(dir, "b.btrhelp"), "first\n\t\"q\"\n");

        Assert.Contains("Here you go master :)", Run(dir));
        // Each output drops its extension; here the tab-indented line turns its double quotes
        // single and is wrapped in double quotes, while the two-space line stays as it was.
        Assert.Equal("rule: x\n\"say 'hi' now\"\n  odd \"kept\"\n\"end\"\n", File.ReadAllText(Path.Combine(dir, "a")));
        Assert.Equal("first\n\"'q'\"\n", File.ReadAllText(Path.Combine(dir, "b")));
    }

    [Fact]
    public void SaysSoWhenNoFileIsThere()
    {
        // An empty folder yields the no-files message.
        Assert.Contains("No files to load master :(", Run(Directory.CreateTempSubdirectory("none").FullName));
    }
}
