/*
 * Checks the front-end scenes by number: 0 the title, 3 the menu and 4 the credits, plus the menu
 * buttons that lead into the rounds of scenes 1 and 2. Each test loads a scene, sends key, click
 * and wait commands through the Game base class, and reads the current scene number, named
 * objects, texts and the music's AudioSource.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void SpaceOnTheTitleOpensTheMenu()
    {
        Engine.Load(0);
        Do("wait 0.1");
        Assert.Equal(0, Engine.scene);
        Do("key Space");
        Assert.Equal(3, Engine.scene);
        Assert.NotNull(Find("Single Player"));
    }

    [Fact]
    public void MenuButtonsOpenTheirScenesAndQuitEndsTheProgram()
    {
        Engine.Load(3);
        Do("click LoadSceneTwo");
        Assert.Equal(2, Engine.scene);
        Engine.Load(3);
        Do("click LoadSceneFour");
        Assert.Equal(4, Engine.scene);

        var printed = new StringWriter();
        // Runs the whole program from scene 3 on scripted console input. The output expected is
        // only quit, with nothing from the show line after it.
        Console.SetIn(new StringReader("click QuitGame\nshow\n"));
        Console.SetOut(printed);
        Program.Main(new[] { "3" });
        // Console.SetOut affects the whole process, so standard output is put back for the tests
        // that follow.
        Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
        Assert.Equal("quit", printed.ToString().Trim());
    }

    [Fact]
    public void CreditsTypeOneCharacterEachIntervalAndEscapeReturnsToTheMenu()
    {
        Engine.Load(4);
        Text dev = Find("dev").GetComponent<Text>();
        // Three characters after 0.3 s, and the whole 23-character line after 2.3 s in all, is one
        // character every 0.1 s.
        Do("wait 0.3");
        Assert.Equal("DEV", dev.text);
        Do("wait 2");
        Assert.Equal("DEVELOPED BY - JOHN DOE", dev.text);
        Do("key Escape");
        Assert.Equal(3, Engine.scene);
    }

    [Fact]
    public void BackdropsMoveAndLoop()
    {
        Engine.Load(0);
        Do("wait 0.9");
        Assert.Equal(-5.4f, At("background").y, 1);
        Do("wait 0.1");
        // After the further 0.1 s the background is expected to have wrapped back above 7.5.
        Assert.True(At("background").y > 7.5f);

        Engine.Load(3);
        Place("drifter", 11.9f, 2);
        Do("wait 0.1");
        Assert.True(At("drifter").x < -12);
        // mainen falls 4 units a second: it drops 0.4 in 0.1 s. After wrapping from -6.69 back to
        // 11, it has dropped 0.08 by the end of the 0.04 s.
        Assert.Equal(8.39f - 0.4f, At("mainen").y, 1);
        Place("mainen", 5, -6.69f);
        Do("wait 0.04");
        Assert.Equal(11 - 0.08f, At("mainen").y, 1);
    }

    [Fact]
    public void KeptObjectsStayAndTheMusicPlaysOnlyInMenuAndCreditsAfterAGame()
    {
        Engine.Load(0);
        AudioSource music = Find("music").GetComponent<AudioSource>();
        Do("key Space", "wait 0.1");
        Assert.Null(Find("title"));
        Assert.NotNull(Find("highscorer"));
        Assert.NotNull(Find("dontno"));
        Assert.False(music.isPlaying);

        Do("click LoadSceneOne", "wait 0.1");
        Assert.Null(Find("dontdestroy"));
        Assert.False(music.isPlaying);
        Do("key Escape", "click mainmenu", "wait 0.1");
        Assert.True(music.isPlaying);
        Do("click LoadSceneFour", "key Escape", "wait 0.1");
        Assert.True(music.isPlaying);
        Assert.Equal(2, Count("dontdestroy"));
        Do("click LoadSceneTwo", "wait 0.1");
        Assert.False(music.isPlaying);
        // Assert.True uses the object's conversion to bool: the music object still exists, though
        // it has stopped playing.
        Assert.True(Find("music"));
    }
}
