/*
 * Checks map and overlay helpers: a map point that spawns a marker between the player and itself,
 * an animal health bar drawn through GUI, and a radar that follows the character. Each test builds
 * or loads objects, runs a frame or two, then reads positions, renderer states or GUI.Drawn.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MapTests : SceneTest
{
    [Fact]
    public void AMapPointSpawnsAMarkerThatStaysOnTheWayToItAndSwapsSpritesWhenNear()
    {
        var player = new GameObject("Player") { tag = "Player" };
        var prefab = EngineHost.Prefab("Marker");
        prefab.AddComponent<SpriteRenderer>();
        prefab.AddComponent<MidPoint>().Distance = 10;
        var point = new GameObject("Cave");
        point.transform.position = new Vector3(0, 0, 100);
        var icon = point.AddComponent<SpriteRenderer>();
        icon.sprite = new Sprite();
        point.AddComponent<MapPoint>().MapPointMidPoint = prefab;
        Frames(2);
        var marker = point.GetComponent<MapPoint>().MapPointMidPointInstance;
        Assert.Same(icon.sprite, marker.GetComponent<SpriteRenderer>().sprite);
        // The player is at the origin and the point at z = 100, so a Distance of 10 puts the
        // marker at z = 10 on the line between them.
        Assert.Equal(new Vector3(0, 0, 10), marker.transform.position);
        Assert.True(marker.GetComponent<SpriteRenderer>().enabled);
        Assert.False(icon.enabled);
        // Five units from the point, the marker hides and the point's own icon shows again.
        player.transform.position = new Vector3(0, 0, 95);
        Frames(1);
        Assert.False(marker.GetComponent<SpriteRenderer>().enabled);
        Assert.True(icon.enabled);
    }

    [Fact]
    public void AnAnimalsHealthBarIsDrawnAboveItWhileInView()
    {
        var lion = Play(0);
        var zebra = EngineHost.Objects.First(o => o.name == "ZEBRA").GetComponent<Animals>();
        zebra.GetComponent<LionPrey>().enabled = false;
        var bar = zebra.gameObject.AddComponent<HealthBar>();
        bar.animal = zebra;
        bar.lionController = lion;
        bar.barFull = new Texture2D();
        zebra.isInViewRange = true;
        zebra.AnimalCurrentHealth = 5;
        Find("Main Camera").transform.position = new Vector3(0, -40, 0);
        Frames(1);
        var drawn = GUI.Drawn.Single();
        Assert.Same(bar.barFull, drawn.Value);
        // With 5 health the bar is 12.5 wide and 8 high, placed at (375, 200) for the camera moved
        // to y = -40.
        Assert.Equal(new Rect(400 - 25, 480 - 280, 12.5f, 8), drawn.Key);
        zebra.isInViewRange = false;
        Frames(1);
        // Once the zebra is out of view, the next frame draws nothing.
        Assert.Empty(GUI.Drawn);
    }

    [Fact]
    public void TheRadarStaysAboveTheCharacterLookingDownWithItsYaw()
    {
        var character = new GameObject("Lion");
        character.transform.position = new Vector3(5, 0, 5);
        character.transform.eulerAngles = new Vector3(0, 30, 0);
        var dude = new GameObject("Radar").AddComponent<DudeCamera>();
        dude.radar = dude.transform;
        dude.radarCamera = new GameObject("RadarCamera").transform;
        dude.MainCharacter = character.transform;
        Frames(1);
        // The radar sits 6 units above the character at (5, 0, 5). Its camera looks straight down
        // (x = 90) with the character's 30° yaw.
        Assert.Equal(new Vector3(5, 6, 5), dude.radar.position);
        Vector3 look = dude.radarCamera.eulerAngles;
        Assert.Equal(90, look.x, 2);
        Assert.Equal(30, look.y, 2);
    }
}
