// Runs the jobs through the start program; one class, as Console and Time.deltaTime are global.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScriptTests
{
    // Feeds the commands to the start program; returns the lines it prints.
    private static string[] Run(params string[] commands)
    {
        StringWriter output = new StringWriter();
        // Joining with newlines makes ReadLine return null after the last command, which ends the
        // program's loop.
        Console.SetIn(new StringReader(string.Join("\n", commands)));
        Console.SetOut(output);
        // The program's top-level statements are the assembly's entry point, so each call builds a
        // fresh scene and reads the commands supplied above.
        typeof(MyLoadingAnimation).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
        return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    private static string[] Events(params string[] commands) =>
        Run(commands).Where(line => line.EndsWith("Button")).ToArray();

    [Fact]
    public void EachClickInvokesItsOwnEventOnce()
    {
        Assert.Equal(new[] { "left click Button", "middle click Button", "right click Button" },
            Events("down left", "up left", "down middle", "up middle", "down right", "up right"));
    }

    [Fact]
    public void LongPressFiresOnceAndHidesItsLeftClick()
    {
        // The first press is held 24 frames and the second 120. The third pair presses right while
        // left is still down, and only a right click is expected from it.
        Assert.Equal(new[] { "left click Button", "long press Button", "right click Button" },
            Events("down left", "wait 0.4", "up left", "down left", "wait 2", "up left",
                "down left", "down right", "wait 2", "up right"));
    }

    [Fact]
    public void LoadingFillsThenHidesAndCallsBackOnce()
    {
        // At 60 frames a second, 30 frames are expected to give half a fill, and 60 more to end
        // it, with one "finished" before the hidden line.
        Assert.Equal(new[] { "fill 0.50 visible True", "finished", "fill 1.00 visible False" },
            Run("wait 0.5", "wait 1"));
    }

    [Fact]
    public void FinishingWithoutCallbackDoesNotThrow()
    {
        GameObject loading = new GameObject("Loading");
        loading.AddComponent<Image>();
        loading.AddComponent<MyLoadingAnimation>();
        // One Update of two seconds is expected to finish the animation and deactivate the object
        // with no callback set. Run later sets deltaTime back to 1/60 before its loop.
        Time.deltaTime = 2f;
        loading.SendMessage("Update");
        Assert.False(loading.activeInHierarchy);
    }

    [Fact]
    public void LoopingLoadingRestartsFromZero()
    {
        // The 90 frames of "wait 1.5" are expected to wrap the fill back below full, with the
        // animation still visible.
        Assert.Equal(new[] { "fill 0.00 visible True", "fill 0.48 visible True" }, Run("loop", "wait 1.5"));
    }

    [Fact]
    public void ControlBySelfLeavesFillToSetPercent()
    {
        Assert.Equal(new[] { "fill 0.00 visible True", "fill 0.30 visible True", "fill 0.30 visible True" },
            Run("self", "percent 0.3", "wait 1"));
    }

    [Fact]
    public void ShowRestartsTheFillAndHideHidesAndUnknownLinesChangeNothing()
    {
        // "down 5" matches no button word, so the third line repeats the second, and show is
        // expected to reset the fill to zero.
        Assert.Equal(new[] { "fill 0.70 visible True", "fill 0.70 visible False", "fill 0.70 visible False",
            "fill 0.00 visible True" }, Run("percent 0.7", "hide", "down 5", "show"));
    }
}
