/*
 * Plays the Level scene, and once the Menu scene, through Play and checks behaviour spanning
 * several objects: the camera's focus area and look-ahead, per-form sounds, the music crossfade, a
 * single-use teleporter and the exit door, the reload key, skeleton tinting and the debug enemy
 * key. Sounds, music volumes and the current scene are read from the status text Play.Run returns.
 */
using System;
using System.IO;
using System.Linq;
using Spine.Unity;
using Spine.Unity.Prototyping;
using Tools.Animals;
using UnityEngine;
using Xunit;

public class WorldTests
{
    static Vector3 CameraPosition => Camera.main.transform.position;

    [Fact]
    public void CameraFollowsTheFocusAreaAndLooksAheadToTheMouse()
    {
        Play.Start("Level");
        Play.Run("Alpha2", "30*", "15* D");                   // inside the focus area: the camera stays
        Assert.Equal(0, CameraPosition.x, 2);
        Assert.Equal(-10, CameraPosition.z);
        Play.Run("100* D");                                    // the area's right edge is dragged along
        // Once pushed, the camera trails the player by 1.5.
        Assert.Equal(Play.Player.transform.position.x - 1.5f, CameraPosition.x, 0.05f);
        Play.Run("mouse=1920,540", "180*");                    // look-ahead lookAheadDstX 1 to the right
        // The mouse at the right edge shifts the target by 1, leaving a lag of 0.5.
        Assert.Equal(Play.Player.transform.position.x - 0.5f, CameraPosition.x, 0.05f);
    }

    [Fact]
    public void EachFormPlaysItsOwnSoundsAndEffects()
    {
        Play.Start("Level");
        Play.Player.transform.position = new Vector3(-8, -0.5f);
        var names = new[] { "Penguin", "Wolf", "Squirrel", "Cheetah", "Turtle", "Bear", "Chameleon" };
        for (int i = 0; i < names.Length; i++)
        {
            Play.Run("Alpha" + (i + 1));
            // Each form's attack reports that form's name in the frame's sound list.
            Assert.Contains("Player:" + names[i] + "_Attack", Play.Run("Mouse0"));
            Assert.InRange(Play.Player.AS.AS.pitch, 0.5f, 1.5f);
            Play.Run("90*");
        }
        // Form number 5, set directly on the audio component, selects the Kangaroo's sounds.
        Play.Player.AS.AnimalType_Player = 5;                  // the Kangaroo, which no key takes
        Play.Player.AS.playPlayerSound(0);
        for (int i = 0; i < 4; i++) Play.Player.AS.playEffect(i);
        Assert.EndsWith("sounds Player:Kangaroo_Death,Player:Bubbles,Player:Bubbles2,Player:Poof", Play.Run("1*"));
    }

    [Fact]
    public void MusicCrossfadesAndBack()
    {
        Play.Start("Level");
        // One second after F each volume has moved by 0.10; 400 more frames finish the swap, and a
        // second F starts it back.
        Assert.Contains("| music 0.60 0.10 |", Play.Run("F", "59*"));
        Assert.Contains("| music 0.00 0.70 |", Play.Run("400*"));
        Assert.Contains("| music 0.10 0.60 |", Play.Run("F", "59*"));
    }

    [Fact]
    public void TeleporterOnceThenTheExitDoorLoadsTheMenu()
    {
        Play.Start("Level");
        Play.Run("Alpha2", "30*", "60* A");
        // Walking left meets the teleporter, which puts the player near x -14.
        Assert.Equal(-14, Play.Player.transform.position.x, 0.5f);
        Play.Player.transform.position = new Vector3(-4, -0.5f);
        Play.Run("1*");
        Assert.Equal(-4, Play.Player.transform.position.x, 0.05f);   // single use

        Play.Player.transform.position = new Vector3(-17, -0.5f);
        Play.Run("3*");
        Assert.Equal(new[] { "end" }, Play.Find<scMgr>().Ani.triggers);   // one transition while the player stays
        // The Level stays loaded through 80 frames of the transition, and the Menu follows within
        // 10 more.
        Assert.StartsWith("Level", Play.Run("80*"));
        Assert.StartsWith("Menu", Play.Run("10*"));
    }

    [Fact]
    public void ReloadKeyRebuildsTheLevel()
    {
        Play.Start("Level");
        Play.Run("Alpha2", "30* D");
        var before = Play.Player;
        Play.Run("R", "1*");
        // Unity's == treats the destroyed old player as null; the rebuilt one has no form and
        // stands at x 0.
        Assert.True(before == null);
        Assert.Equal(AnimalType.Null, Play.Player.animalType);
        Assert.Equal(0, Play.Player.transform.position.x);
    }

    [Fact]
    public void SkeletonAndSlotTintedOnStart()
    {
        Play.Start("Level");
        var skeleton = Play.Player.skeleton.Skeleton;
        Assert.Equal(new[] { 1, 0.9f, 0.8f }, new[] { skeleton.R, skeleton.G, skeleton.B });
        Assert.Equal(0.4f, skeleton.FindSlot("body").G);
    }

    [Fact]
    public void UnknownSlotNamesAreSkipped()
    {
        Play.Start("Menu");
        var tinted = new GameObject("Tinted").AddComponent<SkeletonAnimation>();
        tinted.skeletonDataAsset = AssetBundleManager.LoadAsset<SkeletonDataAsset>("skeleton", "Penguin character_SkeletonData") as SkeletonDataAsset;
        tinted.Initialize(false);
        var tint = tinted.gameObject.AddComponent<SkeletonColorInitialize>();
        tint.slotSettings.Add(new SkeletonColorInitialize.SlotSettings { slot = "missing", color = Color.red });
        tint.slotSettings.Add(new SkeletonColorInitialize.SlotSettings { slot = "body", color = Color.green });
        Play.Run("1*");
        // The slot name that isn't found is passed over, and the body slot after it still turns
        // green, leaving red 0.
        Assert.Equal(0, tinted.Skeleton.FindSlot("body").R);
    }

    [Fact]
    public void DebugEnemyAndAssetNames()
    {
        Play.Start("Level");
        Play.Run("E");
        // Without a form, E adds no enemy at the player's x 0.
        Assert.DoesNotContain(Play.All<EnemyBehavior>(), e => e.transform.position.x == 0);   // no form, no debug enemy
        Play.Run("Alpha2", "30*");
        Play.Player.transform.position = new Vector3(-8, -0.5f);
        Play.Run("E", "1*");
        // After E with the Wolf at -8, exactly one enemy lies left of 0; it has the Wolf form and
        // the Enemy tag.
        var debugEnemy = Play.All<EnemyBehavior>().Single(e => e.transform.position.x < 0);
        Assert.Equal(AnimalType.Wolf, debugEnemy.animalType);
        Assert.Equal("Enemy", debugEnemy.tag);

        var log = new StringWriter();
        // DebugAssetNames writes to the console's error stream, which Play.Start had silenced; a
        // StringWriter captures it, one name a line.
        Console.SetError(log);
        AssetBundleManager.DebugAssetNames("penguin");
        Assert.Equal("standing|walking|slap_01|super fight", string.Join("|", log.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries)));
    }
}
