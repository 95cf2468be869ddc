/*
 * Runs the built timer as a child process in a temporary folder holding a three-segment split.spl
 * and an empty time.spl. It drives the timer through standard input, then checks its console
 * output and the split.csv it writes.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class ProgramTests
{
    [Fact]
    public void RunsSegmentsAndRecordsSplits()
    {
        var dir = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(dir, "split.spl"), "First;Second;Third;");
        File.WriteAllText(Path.Combine(dir, "time.spl"), "");
        var info = new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "SPLITTIMER.dll")}\"")
        {
            WorkingDirectory = dir,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using var process = Process.Start(info)!;
        process.StandardInput.Write("\n\nword\n\n");
        process.StandardInput.Flush();
        // The typed word must not count as a split, so the process should still be running one
        // second later.
        Assert.False(process.WaitForExit(1000), "a typed word counted as a split");
        process.StandardInput.Write("\n");
        process.StandardInput.Close();
        var exited = process.WaitForExit(30000);
        // A hung timer is killed so the test process does not leave it running.
        if (!exited) process.Kill();
        Assert.True(exited, "timer did not end");
        var output = process.StandardOutput.ReadToEnd();

        Assert.Matches(@"^StopWatch V0\.0\.1\nEnterでスタート\nFirst" +
            @"Second : \d\d:\d\d\.\d\dThird : \d\d:\d\d\.\d\dEnding GG！#\d\d:\d\d\.\d\d\n", output);
        var lines = File.ReadAllLines(Path.Combine(dir, "split.csv"));
        Assert.Equal(2, lines.Length);
        // Each recorded row must be one two-digit-field time followed by a trailing comma.
        Assert.All(lines, line => Assert.Matches(@"^\d\d:\d\d:\d\d,$", line));
    }
}
