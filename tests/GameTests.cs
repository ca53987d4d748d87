/*
 * Runs Game.Main on scripted input lines and checks that the printed state contains the expected
 * text, so each case is a key-and-frame script ending in a snapshot.
 */
using System;
using System.IO;
using Xunit;

public class GameTests
{
    static string Play(string input)
    {
        // Redirecting input lets Main's ReadLine loop end when the script runs out.
        Console.SetIn(new StringReader(input));
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Game.Main();
        return output.ToString();
    }

    /// <summary>
    /// The expected text only has to appear somewhere in the output; for example "- 50" is 50
    /// frames of 0.02 s, shown as timer 1.00.
    /// </summary>
    [Theory]
    [InlineData("- 1\nplay", "menu\ntimer 0.00 player 0.00,0.50 ")]
    [InlineData("play\nLeftArrow 20\n- 30", "player -2.67,0.50 camera -2.59,0.50 flipX True")]
    [InlineData("play\n- 1\nSpace 1\n- 8\nSpace 1\n- 10", "timer 0.42 player 0.00,0.97")]
    [InlineData("play\nLeftArrow 60\nSpace 1\n- 20\nSpace+LeftArrow 1\nLeftArrow 10", "timer 1.84 player -2.70,1.41")]
    [InlineData("play\nRightArrow 20\n- 100", "player 2.67,0.50 camera 2.67,0.50")]
    [InlineData("play\nRightArrow 40", "door False goal True")]
    [InlineData("play\n- 50", "timer 1.00 ")]
    [InlineData("play\nRightArrow 150\n- 50", "timer 2.00 player 20.35,0.50 camera 20.34,0.50 flipX False door False goal False")]
    [InlineData("play\nRightArrow 50\nR 2", "timer 0.02 player 0.00,0.50 ")]
    public void EachJobWorksAsTyped(string input, string seen) => Assert.Contains(seen, Play(input));
}
