/*
 * Tests small helpers: version parsing, command-line parameter reading, module name splitting, and
 * a timer that calls back through SYMEDORNet_ITimerEvent. The timer's callbacks arrive on another
 * thread, so the recorder locks its list and the test waits with sleeps.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using SYMEDOR.Net;
using Xunit;

public class HelperTests
{
    [Fact]
    public void ARVersionTurnsThePatchLetterIntoAFourthPart()
    {
        // With no string, the default version is 1.0.1.
        Assert.Equal(new Version(1, 0, 1), new SYMEDORNet_ARVersion().GetVersion());
        // "B0412" reads as major 4 and minor 12, with the letter B as the third part, 2.
        Assert.Equal(new Version(4, 12, 2), new SYMEDORNet_ARVersion("B0412").GetVersion());
        // A lowercase letter counts like an uppercase one, giving 3.10.3 and the text "C3.10".
        var lowerCase = new SYMEDORNet_ARVersion("c310");
        Assert.Equal("C3.10", lowerCase.GetVersionAsString());
        Assert.Equal(new Version(3, 10, 3), lowerCase.GetVersion());
        // A dotted string is taken as it is.
        Assert.Equal(new Version(4, 1, 0), new SYMEDORNet_ARVersion("4.1.0").GetVersion());
    }

    [Fact]
    public void GetParamValueReadsUpToTheNextWhitespace()
    {
        string value = null;
        // The key matches regardless of case, and the value runs up to the next whitespace.
        Assert.True(SYMEDORNet_StringHelpers.GetParamValue("/opt:abc /x", "/OPT:", ref value));
        Assert.Equal("abc", value);
        Assert.True(SYMEDORNet_StringHelpers.GetParamValue("-s /file:name", "/file:", ref value));
        Assert.Equal("name", value);
        Assert.False(SYMEDORNet_StringHelpers.GetParamValue("-s", "/file:", ref value));
        // A key with nothing after it still returns true and sets an empty value.
        Assert.True(SYMEDORNet_StringHelpers.GetParamValue("-s /file:", "/file:", ref value));
        Assert.Equal("", value);
    }

    [Fact]
    public void CommandLineParserCountsTheOptParameters()
    {
        // Counts the comma-separated items after /opt:; a line with no /opt: gives 0.
        Assert.Equal(3, new SYMEDORNet_CommandLineParser("prog.exe /opt:a,b,c -v").GetNumOfParams());
        Assert.Equal(0, new SYMEDORNet_CommandLineParser("prog.exe -v").GetNumOfParams());
    }

    [Fact]
    public void SplitBRModuleNameSplitsAtTheFirstScope()
    {
        string module = null, application = null;
        // Only the first "::" splits the name, and a name without one gives an empty application.
        SYMEDORNet_StringHelpers.SplitBRModuleName("App::Mod::X", ref module, ref application);
        Assert.Equal("Mod::X", module);
        Assert.Equal("App", application);
        SYMEDORNet_StringHelpers.SplitBRModuleName("Mod", ref module, ref application);
        Assert.Equal("Mod", module);
        Assert.Equal("", application);
    }

    private class TimerEvents : SYMEDORNet_ITimerEvent
    {
        public readonly List<int> Ticks = new List<int>();

        public void OnTimer(int timerID)
        {
            lock (Ticks) Ticks.Add(timerID);
        }
    }

    [Fact]
    public void TimerCallsOnTimerWithItsIdUntilStopped()
    {
        var events = new TimerEvents();
        using (var timer = new SYMEDORNet_Timer())
        {
            timer.Start(7, 10, events);
            // Polls every 50 ms, up to 100 times, until at least three ticks have arrived.
            for (var i = 0; i < 100 && events.Ticks.Count < 3; i++)
            {
                Thread.Sleep(50);
            }
            timer.Stop();
        }

        // After Dispose, the test takes the count, waits again and expects no further ticks, which
        // shows that Stop halts the callbacks.
        Thread.Sleep(100);
        int count;
        lock (events.Ticks) count = events.Ticks.Count;
        Thread.Sleep(200);
        Assert.True(count >= 3);
        Assert.Equal(count, events.Ticks.Count);
        Assert.All(events.Ticks, id => Assert.Equal(7, id));
    }
}
