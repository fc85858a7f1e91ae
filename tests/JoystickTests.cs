/*
 * Drives the on-screen joysticks with simulated touches and checks what they report and show. One
 * test covers the two-player round of scene 2, where a stick steers the blue ship. The others use
 * scene 5, which holds four sticks named fixed, floating, dynamic and variable, plus a body they
 * push. Each test loads its scene, sends touch, drag, lift and wait commands through the Game base
 * class, and reads the Joystick components, their background field and object positions. The
 * expected values map pixel offsets to directions over a range of 100 pixels: a drag of 30, 40
 * gives 0.3, 0.4.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JoystickTests : Game
{
    Vector2 Direction(string name) => Find(name).GetComponent<Joystick>().Direction;

    /// <summary>
    /// Reads the serialized background field by reflection through Get.
    /// </summary>
    RectTransform Background(string name) => (RectTransform)Get(Find(name).GetComponent<Joystick>(), "background");

    /// <summary>
    /// The lives display is judged by the name of the sprite its Image shows, such as lives3 for
    /// three lives.
    /// </summary>
    string Lives(string name) => Find(name).GetComponent<Image>().sprite.name;

    [Fact]
    public void TwoPlayerRoundDrivesTheBlueShipByJoystickAndEndsWhenBothShipsAreGone()
    {
        Engine.Load(2);
        Do("wait 0.1");
        // Touching at 1400, 200 and dragging 100 pixels right is a full right deflection, so x = 3
        // after 0.5 s means 6 units a second.
        Do("touch 1400 200", "drag 1500 200", "wait 0.5");
        Assert.Equal(new Vector3(3, 0), At("blue_ship"));
        Do("drag 1400 100", "wait 0.5", "lift", "wait 0.5");
        // Precision 1 compares both values after rounding them to one decimal place.
        Assert.Equal(-3.1f, At("blue_ship").y, 1);
        Do("hold Mouse0", "wait 0.1", "release Mouse0");
        Assert.Equal(1, Count("laser"));

        GameObject rammer = Copy("enemyprefab", 0, 0);
        Do("wait 0.02");
        // An enemy copy set 1.1 above the blue ship rams it. Only the blue ship's display, lives2,
        // drops; the red ship's display stays at three.
        rammer.transform.position = At("blue_ship") + new Vector3(0, 1.1f);
        Do("wait 0.1");
        Assert.Equal("lives2", Lives("lives2"));
        Assert.Equal("lives3", Lives("lives"));
        // Power-up index 3, dropped on the ship, brings its lives back to three.
        Copy("powerups", At("blue_ship").x, At("blue_ship").y, 3);
        Do("wait 0.02");
        Assert.Equal("lives3", Lives("lives2"));

        Player red = Find("red_ship").GetComponent<Player>(), blue = Find("blue_ship").GetComponent<Player>();
        Find("Canvas").GetComponent<GameUi>().uiscoreupdater(20);
        // In the two-player round the restart prompt is expected only after both ships have taken
        // three hits each. The score of 20 is saved under highm, and high stays 0.
        for (int i = 0; i < 3; i++)
            red.damage();
        Do("wait 0.02");
        Assert.Null(Find("restart"));
        for (int i = 0; i < 3; i++)
            blue.damage();
        Do("wait 0.02");
        Assert.NotNull(Find("restart"));
        Assert.Equal(20, PlayerPrefs.GetInt("highm", 0));
        Assert.Equal(0, PlayerPrefs.GetInt("high", 0));
    }

    [Fact]
    public void EachKindGivesADirectionWithinTheUnitCircleWhileDraggedAndZeroAfterLift()
    {
        Engine.Load(5);
        foreach (var (name, x) in new[] { ("fixed", 250), ("floating", 700), ("dynamic", 1150), ("variable", 1600) })
        {
            Do($"touch {x} 200", $"drag {x + 30} 240");
            // An offset of 30, 40 is 50 pixels, half the range, so the direction is 0.3, 0.4 with
            // no clamping.
            Assert.Equal(new Vector2(0.3f, 0.4f), Direction(name));
            // An offset of 300, 400 is 500 pixels, so the direction is clamped to length 1,
            // checked to 3 decimals.
            Do($"drag {x + 300} 600");
            Assert.Equal(1, Direction(name).magnitude, 3);
            Do("lift");
            Assert.Equal(Vector2.zero, Direction(name));
        }
    }

    [Fact]
    public void FloatingAndDynamicShowTheirBackgroundUnderTheTouchAndDynamicFollowsPastItsThreshold()
    {
        Engine.Load(5);
        Do("wait 0.02");
        // The floating stick's background stays hidden until a touch, then sits at the touch
        // point, and it hides again on lift.
        Assert.False(Background("floating").gameObject.activeInHierarchy);
        Do("touch 750 250");
        Assert.Equal(new Vector3(750, 250), Background("floating").position);
        Do("lift");
        Assert.False(Background("floating").gameObject.activeInHierarchy);

        // variable is expected to act as dynamic here. A 250-pixel drag right pulls the background
        // to x + 150, which keeps the finger 100 pixels, the full range, from its centre. Coming
        // back to x + 200 is within range, so the background stays put.
        foreach (string name in new[] { "dynamic", "variable" })
        {
            float x = At(name).x;
            Do($"touch {x} 200", $"drag {x + 250} 200");
            Assert.Equal(x + 150, Background(name).position.x, 1);
            Do($"drag {x + 200} 200");
            Assert.Equal(x + 150, Background(name).position.x, 1);
            Do("lift");
            Assert.False(Background(name).gameObject.activeInHierarchy);
        }
    }

    [Fact]
    public void DeadZoneAxisOptionsAndAFixedVariableJoystick()
    {
        Engine.Load(5);
        Joystick stick = Find("fixed").GetComponent<Joystick>();
        Set(stick, "deadZone", 0.5f);
        Set(Find("variable").GetComponent<Joystick>(), "joystickType", JoystickType.Fixed);
        // The fixed stick is centred at 250, 200 and has a dead zone of 0.5. The touch at 280 is
        // only 0.3 off centre and reads zero, while the drag to 310 reads 0.6.
        Do("touch 280 200");
        Assert.Equal(Vector2.zero, stick.Direction);
        Do("drag 310 200");
        Assert.Equal(new Vector2(0.6f, 0), stick.Direction);
        // Vertical drops the x part, so the 60, 60 offset reads 0, 0.6.
        Set(stick, "axisOptions", AxisOptions.Vertical);
        Do("drag 310 260");
        Assert.Equal(new Vector2(0, 0.6f), stick.Direction);
        Do("lift");

        // Once set to Fixed, the variable stick's background shows before any touch and stays at
        // 1600, 200 however far it is dragged.
        Assert.True(Background("variable").gameObject.activeInHierarchy);
        Do("touch 1650 250", "drag 1900 250");
        Assert.Equal(new Vector3(1600, 200), Background("variable").position);
    }

    [Fact]
    public void TheExampleBodyIsPushedAlongXAndZWhileTheVariableJoystickIsDragged()
    {
        Engine.Load(5);
        // Dragging right pushes the body along x only, and dragging up pushes it along z, so the
        // stick's y drives the body's z.
        Do("touch 1600 200", "drag 1650 200", "wait 0.5");
        Assert.True(At("body").x > 0);
        Assert.Equal(0, At("body").z);
        Do("drag 1600 250", "wait 0.5");
        Assert.True(At("body").z > 0);
        Do("lift");
        // The velocity read at lift is expected unchanged half a second later, so nothing pushes
        // the body once the stick reads zero.
        Vector3 velocity = Find("body").GetComponent<Rigidbody>().velocity;
        Do("wait 0.5");
        Assert.Equal(velocity, Find("body").GetComponent<Rigidbody>().velocity);
    }
}
