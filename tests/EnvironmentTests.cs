/*
 * Builds small scenes by hand to check environment components: a bobbing boat, cave triggers that
 * switch snow, snow colour, landing from water, capped time fields and the demo label.
 * EnvironmentTests runs one component for a fixed number of frames and tracks its extremes.
 * EnvironmentRuleTests wires components to each other and moves objects onto triggers one frame at
 * a time, asserting after each step.
 */
using UnityEngine;
using Xunit;

public class EnvironmentTests : SceneTest
{
    [Fact]
    public void BoatBobsAndRollsAroundItsStartHeight()
    {
        var boat = new GameObject("Boat");
        boat.transform.position = new Vector3(0, 2, 0);
        boat.AddComponent<Boat>();
        // The extremes start at the start height, so they include it even if the boat moves only
        // one way.
        float lowest = 2, highest = 2, roll = 0;
        for (int i = 0; i < 400; i++)
        {
            EngineHost.Frame();
            lowest = System.Math.Min(lowest, boat.transform.position.y);
            highest = System.Math.Max(highest, boat.transform.position.y);
            float z = boat.transform.localEulerAngles.z;
            // Euler z wraps into 0 to 360, so a lean of -3° reads 357 and is folded back to 3
            // before the maximum is taken.
            roll = System.Math.Max(roll, z > 180 ? 360 - z : z);
        }
        // Over 400 frames the height must reach about 2.2 and 1.8, which is 0.2 either side of the
        // start, and the roll must reach about 3°.
        Assert.InRange(highest, 2.19f, 2.2f);
        Assert.InRange(lowest, 1.8f, 1.81f);
        Assert.InRange(roll, 2.9f, 3.01f);
    }
}

public class EnvironmentRuleTests : SceneTest
{
    static GameObject Trigger(string name, Vector3 position)
    {
        var trigger = new GameObject(name);
        trigger.transform.position = position;
        // A trigger collider reports overlaps without blocking other colliders.
        trigger.AddComponent<BoxCollider>().isTrigger = true;
        return trigger;
    }

    [Fact]
    public void TheCaveTriggersSwitchTheSnowOffInsideAndOnAgainAtTheEntranceForTheTigerOnly()
    {
        var snow = new GameObject("Snow");
        var entrance = Trigger("Entrance", Vector3.zero);
        var inside = Trigger("Inside", new Vector3(10, 0, 0));
        var entering = entrance.AddComponent<CaveParticlesController>();
        var staying = inside.AddComponent<CaveParticlControllerInside>();
        // Both controllers share the snow object and each points at the other's trigger, so each
        // can switch the other trigger on.
        entering.Snowparticles = staying.Snowparticles = snow;
        entering.InsideTrigerOfParticle = inside;
        staying.EntringTrigerOfParticle = entrance;
        var other = new GameObject("Zebra");
        other.AddComponent<BoxCollider>();
        var tiger = new GameObject("Tiger_Rigged");
        tiger.AddComponent<BoxCollider>();
        // Both objects start 50 units from either trigger, so nothing overlaps on the first frame.
        tiger.transform.position = other.transform.position = new Vector3(50, 0, 0);
        Frames(1);
        // The first frame switches the entrance trigger off.
        Assert.False(entrance.activeSelf);
        // An object other than Tiger_Rigged standing inside leaves the inside trigger active.
        other.transform.position = inside.transform.position;
        Frames(1);
        Assert.True(inside.activeSelf);
        tiger.transform.position = inside.transform.position;
        Frames(1);
        // The tiger inside turns off both the snow and the inside trigger.
        Assert.False(snow.activeSelf);
        Assert.False(inside.activeSelf);
        tiger.transform.position = entrance.transform.position;
        Frames(1);
        // Back at the entrance, the snow and the inside trigger are on again and the entrance
        // trigger is off.
        Assert.True(snow.activeSelf);
        Assert.True(inside.activeSelf);
        Assert.False(entrance.activeSelf);
    }

    [Fact]
    public void SnowTakesTheSnowColourOnItsSystemAndItsChilds()
    {
        var snow = new GameObject("Snow");
        snow.AddComponent<ParticleSystem>();
        var flakes = new GameObject("Flakes");
        flakes.transform.parent = snow.transform;
        flakes.AddComponent<ParticleSystem>();
        var colour = new GameObject("SnowColour").AddComponent<snowcolor>();
        colour.colour = new Color(0.2f, 0.4f, 0.6f);
        snow.AddComponent<SettingColorOfSnow>().snowcolorscript = colour;
        Frames(1);
        Assert.Equal(colour.colour, snow.particleSystem.startColor);
        // The child's own particle system takes the colour as well as the parent's.
        Assert.Equal(colour.colour, flakes.particleSystem.startColor);
    }

    [Fact]
    public void LandingFromWaterStopsWalkingAndGreysTheShiftButton()
    {
        var lion = Play(0);
        var shore = new GameObject("Shore");
        shore.transform.position = new Vector3(0, 0, -10);
        shore.AddComponent<BoxCollider>();
        var surface = shore.AddComponent<SurfaceCollision>();
        // The surface checks against this lion and its player, and greys this button.
        surface.player = lion.player;
        surface.controller = lion;
        surface.ShiftButton = Find("ShiftButton");
        // Walking and in-water are both set to true, so the landing must clear both.
        lion.walikeg();
        lion.isLionInWater = true;
        Frames(1);
        // One frame on the shore's collider counts as the landing.
        lion.transform.position = shore.transform.position;
        Frames(1);
        Assert.False(lion.player.walking);
        Assert.False(lion.isLionInWater);
        Assert.Equal(Color.gray, Find<UnityEngine.UI.Image>("ShiftButton").color);
    }

    [Fact]
    public void TimeFieldsCapTheTypedNumberAtSixty()
    {
        var field = new GameObject("Time").AddComponent<UnityEngine.UI.InputField>();
        var minutes = field.gameObject.AddComponent<MinutesSetting>();
        var seconds = field.gameObject.AddComponent<Seconds>();
        minutes.TimeEntered = seconds.TimeEntered = field;
        field.text = "75";
        // Both components rewrite the one shared field: 75 becomes 60, 45 stays, and 99 becomes
        // 60.
        minutes.ValueEntering();
        Assert.Equal("60", field.text);
        field.text = "45";
        seconds.ValueEntering();
        Assert.Equal("45", field.text);
        field.text = "99";
        seconds.ValueEntering();
        Assert.Equal("60", field.text);
    }

    [Fact]
    public void TheDemoLabelIsDrawnCentredAtTheTop()
    {
        new GameObject("Demo").AddComponent<DemoScript>().guiSkin = new GUISkin();
        Frames(1);
        var drawn = Assert.Single(GUI.Drawn);
        Assert.Equal("Click Here", drawn.Value);
        // An x of 300 and a width of 200 put the label's centre at x = 400.
        Assert.Equal(new Rect(300, 50, 200, 30), drawn.Key);
    }
}
