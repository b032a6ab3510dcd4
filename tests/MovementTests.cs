/*
 * Plays the Level scene through Play, where a line such as "60* D" runs that many frames with the
 * named keys held, then reads the player's transform and actor data. Alpha1 to Alpha7 switch the
 * player into one form each; before any key the player has no form. The checks cover walking,
 * landing, jump height, wall sliding and wall jumps, no second jump in the air, what a form change
 * rebuilds, and how health carries over between forms.
 */
using System.Linq;
using Tools.Actor;
using Tools.Animals;
using UnityEngine;
using Xunit;

public class MovementTests
{
    [Fact]
    public void WalksFallsJumpsAndWallJumps()
    {
        Play.Start("Level");
        Play.Run("30* D");
        Assert.Equal(0, Play.Player.transform.position.x, 3);   // no form: MoveSpeed 0

        Play.Run("Alpha2", "30*");                             // Wolf, MoveSpeed 3
        Assert.Equal(-0.5f, Play.Player.transform.position.y, 1);   // fell onto the ground (top at -1)
        Play.Run("60* D");
        // At MoveSpeed 3, 60 frames of 1/60 s cover at most 3 units.
        Assert.InRange(Play.Player.transform.position.x, 2.5f, 3f);

        float ground = Play.Player.transform.position.y, top = ground;
        Play.Run("Space");
        // Samples the height after each of 60 single frames; the highest sample is the apex, and
        // by the last frame the player has landed again.
        for (int i = 0; i < 60; i++) { Play.Run("1*"); top = Mathf.Max(top, Play.Player.transform.position.y); }
        Assert.InRange(top - ground, 3.7f, 4.1f);                // jumpHeight 4
        Assert.Equal(ground, Play.Player.transform.position.y, 2);

        Play.Run("Alpha4", "30*", "150* D");                     // Cheetah runs to the wall (face at 9.5)
        Assert.Equal(9f, Play.Player.transform.position.x, 1);
        Play.Run("D Space", "30* D");                            // past the apex, sliding down the wall
        float y = Play.Player.transform.position.y;
        Play.Run("10* D");                                        // wallSlideSpeedMax 3, then this frame's gravity
        // The upper bound is 10 frames of at most 3 + 50/60 units a second, each 1/60 s long,
        // about 0.639 units.
        Assert.InRange(y - Play.Player.transform.position.y, 0.3f, 10 * (3f + 50f / 60) / 60 + 0.001f);
        Play.Run("D Space", "10*");
        Assert.True(Play.Player.transform.position.x < 8.5f);    // pushed away from the wall
        Assert.True(Play.Player.transform.position.y > y);
    }

    [Fact]
    public void NoJumpInTheAir()
    {
        Play.Start("Level");
        Play.Run("Alpha2", "30*", "Space", "20*");
        float y = Play.Player.transform.position.y;
        Play.Run("Space", "10*");
        Assert.True(Play.Player.transform.position.y < y + 0.5f);
    }

    [Fact]
    public void EachKeyTakesItsForm()
    {
        Play.Start("Level");
        var forms = new[] { AnimalType.Penguin, AnimalType.Wolf, AnimalType.Squirrel, AnimalType.Cheetah, AnimalType.Turtle, AnimalType.Bear, AnimalType.Chameleon };
        var skeletons = new[] { "Penguin character_SkeletonData", "wolfeeee_SkeletonData", "squirrel 1_SkeletonData", "cheetahhhh 1_SkeletonData", "tertile_SkeletonData", "bear_SkeletonData", "chameleon_SkeletonData" };
        for (int i = 0; i < forms.Length; i++)
        {
            var oldCollider = Play.Player.GetComponent<BoxCollider2D>();
            float y = Play.Player.transform.position.y;
            Play.Run("Alpha" + (i + 1));
            var player = Play.Player;
            Assert.Equal(forms[i], player.animalType);
            // AnimalValues rows are indexed by the form's number minus one.
            Assert.Equal(AnimalData.AnimalValues[DataVar.MoveSpeed][(int)forms[i] - 1], player.GetActorData(DataVar.MoveSpeed));
            Assert.Equal(skeletons[i], player.skeleton.skeletonDataAsset.name);
            Assert.NotNull(player.anims[0]);
            Assert.NotNull(player.anims[2]);
            Assert.NotSame(oldCollider, player.GetComponent<BoxCollider2D>());
            // Each change lifts the player by 0.25, and the 20 frames that follow let it land
            // before the next key.
            Assert.Equal(y + 0.25f, player.transform.position.y, 1);
            Play.Run("20*");
        }
        Assert.Equal("idle", Play.Player.anims[0].name);
    }

    [Fact]
    public void HealthFractionIsKeptAcrossForms()
    {
        Play.Start("Level");
        Play.Run("Alpha1");                                      // Penguin, 50
        Play.Player.SetActorData(DataVar.Health, 25);
        Play.Run("Alpha6");                                      // Bear, 150
        // 25 of the Penguin's 50 is half, so the Bear's maximum of 150 gives 75.
        Assert.Equal(75, Play.Player.GetActorData(DataVar.Health), 0);
        Assert.Equal(150, Play.Player.GetActorDataMax(DataVar.Health));
    }
}
