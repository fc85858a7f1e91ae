/*
 * Plays the single-player round of scene 1 with keyboard commands and checks movement, shooting,
 * enemy waves, power-ups, lives, high scores and pausing. xUnit builds a new instance for each
 * test, so the constructor loads the scene afresh every time, lets it run 0.1 s and keeps the red
 * ship's Player for direct calls such as damage and scoreupdater. Scores come from UI texts, lives
 * from the lives sprite's name, and private fields through the Game base class's Get.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoundTests : Game
{
    Player ship;

    public RoundTests()
    {
        Engine.Load(1);
        Do("wait 0.1");
        ship = Find("red_ship").GetComponent<Player>();
    }

    string Text(string name) => Find(name).GetComponent<Text>().text;

    string Lives() => Find("lives").GetComponent<Image>().sprite.name;

    [Fact]
    public void ShipMovesWithinItsBandWrapsAndFiresAtTheFireRate()
    {
        // With W and D held for 0.5 s, x reaches 3, that is 6 units a second, while y stays 0, the
        // top of the band the ship is held in.
        Do("hold W", "hold D", "wait 0.5", "release W", "release D");
        Assert.Equal(3, At("red_ship").x, 1);
        Assert.Equal(0, At("red_ship").y);
        // A full second down would be 6 units, but y stops at -3.8, the bottom of the band.
        Do("hold DownArrow", "wait 1", "release DownArrow");
        Assert.Equal(-3.8f, At("red_ship").y, 2);
        // Going 2.6 s left from x = 3 would end near -12.6, so an x above 10 means the ship
        // wrapped to the right edge.
        Do("hold LeftArrow", "wait 2.6", "release LeftArrow");
        Assert.True(At("red_ship").x > 10);

        // The second press, within the fire delay, makes no laser. A press 0.5 s later fires
        // again, and 1.4 s after that both lasers are gone.
        Do("key Space", "key Space");
        Assert.Equal(1, Count("laser"));
        Assert.True(ship.GetComponent<AudioSource>().isPlaying);
        Do("wait 0.5", "key Space");
        Assert.Equal(2, Count("laser"));
        Do("wait 1.4");
        Assert.Equal(0, Count("laser"));
    }

    [Fact]
    public void ShootingTheAsteroidStartsWavesOfEnemiesThatScoreAndRam()
    {
        // The first shot destroys the asteroid within 0.3 s and leaves an explosion, and after
        // that the enemy waves come.
        Do("key Space", "wait 0.3");
        Assert.Null(Find("astroid"));
        Assert.NotNull(Find("explosion"));
        Place("red_ship", 11.5f, 0);
        Do("wait 2");
        Assert.Equal(2, Count("enemy"));
        Assert.Same(Find("enemy_container").transform, Find("enemy").transform.parent);
        Do("wait 0.8");
        Assert.Null(Find("explosion"));

        GameObject target = Find("enemy");
        // An enemy set 3 above the ship is shot for 10 points, which starts its death trigger and
        // sound. A second shot 0.3 s later scores nothing, and the enemy is destroyed 2 s after
        // that.
        target.transform.position = new Vector3(11.5f, 3);
        Do("key Space", "wait 0.2");
        Assert.Equal("Score: 10", Text("score"));
        Assert.Equal("onenemydeath", target.GetComponent<Animator>().trigger);
        Assert.True(target.GetComponent<AudioSource>().isPlaying);
        Do("wait 0.3", "key Space", "wait 0.2");
        Assert.Equal("Score: 10", Text("score"));
        Do("wait 2");
        Assert.False(target);

        GameObject rammer = Find("enemy");
        // An enemy 1.1 above the ship rams it, costing one life and starting the enemy's death
        // trigger.
        rammer.transform.position = new Vector3(11.5f, 1.1f);
        Do("wait 0.1");
        Assert.Equal("lives2", Lives());
        Assert.Equal("onenemydeath", rammer.GetComponent<Animator>().trigger);
        GameObject faller = Find("enemy");
        // An enemy set just below the bottom, at -6.65, is expected back above 10 within 0.04 s.
        faller.transform.position = new Vector3(0, -6.65f);
        Do("wait 0.04");
        Assert.True(faller.transform.position.y > 10);
        Do("wait 3.2");
        Assert.Contains(Engine.objects, o => o.GetComponent<powerup>());
    }

    [Fact]
    public void PowerUpsTripleShotSpeedShieldAndHealThenMissedOnesGo()
    {
        Place("red_ship", 11.5f, 0);
        // Power-up index 0 is triple shot. Picking it up plays the spawn manager's sound, and the
        // next shot makes three lasers.
        Copy("powerups", 11.5f, 0, 0);
        Do("wait 0.1", "key Space");
        Assert.True(Find("spawn_manager").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(1, Count("triple_shot"));
        Assert.Equal(3, Count("laser"));
        // Index 1 raises speed from 6 to 11 for 5 s. The same 5 s also ends the triple shot, so
        // the next shot is a single laser.
        Copy("powerups", 11.5f, 0, 1);
        Do("wait 0.1");
        Assert.Equal(11f, Get(ship, "speed"));
        Do("wait 5");
        Assert.Equal(6f, Get(ship, "speed"));
        Assert.Equal(0, Count("triple_shot"));
        Do("key Space");
        Assert.Equal(0, Count("triple_shot"));
        Assert.Equal(1, Count("laser"));

        // Index 2 is a shield that takes one hit in place of a life.
        Copy("powerups", 11.5f, 0, 2);
        Do("wait 0.1");
        Assert.NotNull(Find("shield"));
        ship.damage();
        Assert.Null(Find("shield"));
        Assert.Equal("lives3", Lives());
        ship.damage();
        // Two heals from 2 lives leave jeevan at 3, not 4, because lives are capped at three.
        Copy("powerups", 11.5f, 0, 3);
        Copy("powerups", 11.5f, -2, 3);
        Do("wait 0.1");
        Assert.Equal("lives3", Lives());
        Assert.Equal(3, Get(ship, "jeevan"));

        // A heal placed near the bottom, at -6.4, is expected to be destroyed within 0.1 s.
        GameObject missed = Copy("powerups", 5, -6.4f, 3);
        Do("wait 0.1");
        Assert.False(missed);
    }

    [Fact]
    public void LosingAllLivesEndsTheRoundSavesTheHighScoreAndRKeysARestart()
    {
        // Pressing R before the round ends reloads nothing, so the same ship object remains.
        Do("key R");
        Assert.Same(ship.gameObject, Find("red_ship"));
        // 10 + 20 gives the 30 that is saved under the single-player key high.
        ship.scoreupdater(10);
        ship.scoreupdater(20);
        // The first hit shows the left wing's damage only, the second shows both wings, and the
        // third ends the round.
        ship.damage();
        Do("wait 0.02");
        Assert.Equal("lives2", Lives());
        Assert.True(Find("left_wing") && !Find("right_wing"));
        ship.damage();
        Do("wait 0.02");
        Assert.True(Find("left_wing") && Find("right_wing"));
        ship.damage();
        Do("wait 0.02");
        Assert.Equal("lives0", Lives());
        Assert.Null(Find("red_ship"));
        Assert.NotNull(Find("restart"));
        Assert.True((bool)Get(Find("spawn_manager").GetComponent<spawn_manager>(), "isdead"));
        Assert.Equal(30, PlayerPrefs.GetInt("high", 0));
        Assert.Equal(0, PlayerPrefs.GetInt("highm", 0));
        bool shown = Find("gameover");
        // The game-over text is expected to change visibility within 0.5 s, so it blinks.
        Do("wait 0.5");
        Assert.NotEqual(shown, (bool)Find("gameover"));

        Do("key R", "wait 0.1");
        Assert.Equal("High Score: 30", Text("highscore"));
        Assert.Equal("Score: 0", Text("score"));
        // After a full engine reset and reload, the high score of 30 is still expected, read back
        // from the saved settings.
        Engine.Reset();
        Engine.Load(1);
        Do("wait 0.1");
        Assert.Equal("High Score: 30", Text("highscore"));
    }

    [Fact]
    public void EscapePausesTimeUntilResumeOrMainMenu()
    {
        // The second Escape leaves the pause menu open, with timeScale at 0.
        Do("key Escape", "key Escape");
        Assert.NotNull(Find("pause_menu"));
        Assert.Equal(0, Time.timeScale);
        Vector3 rock = At("astroid");
        // While paused, Space and a second of waiting leave the asteroid in place. After resume it
        // is gone within 0.3 s.
        Do("key Space", "wait 1");
        Assert.Equal(rock, At("astroid"));
        Do("click resume");
        Assert.Null(Find("pause_menu"));
        Do("wait 0.3");
        Assert.Null(Find("astroid"));
        // Leaving for the main menu sets timeScale back to 1 and loads scene 3.
        Do("key Escape", "click mainmenu");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(3, Engine.scene);
    }
}
