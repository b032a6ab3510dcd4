using Tools.Actor;
using Tools.Animals;
using UnityEngine;
using Xunit;

public class AbilityTests
{
    // The player in a form at x 3 facing right, full charge, the first enemy at enemyX.
    static EnemyBehavior Charged(string formKey, float enemyX)
    {
        var enemy = Play.LevelWithEnemy(formKey, 3, enemyX);
        Play.Run("mouse=1800,540");
        Play.Player.abilityCharge = AnimalSkill.GetAnimalSkillCharge(Play.Player.animalType);
        return enemy;
    }

    [Fact]
    public void PenguinRageMovesAheadAndHitsEveryFrame()
    {
        var enemy = Charged("Alpha1", 4);
        var status = Play.Run("Q");
        Assert.Equal(0, Play.Player.abilityCharge);
        Assert.Equal(ActorState.Ability, Play.Player.actorState);
        Assert.Equal("super fight", Play.Player.animEntry.Animation.Name);
        float x = Play.Player.transform.position.x, hp = enemy.GetActorData(DataVar.Health);
        status = Play.Run("70*");
        Assert.True(Play.Player.transform.position.x > x);
        Assert.Contains("Player:Penguin_Ultimate", status);
        Assert.True(hp - enemy.GetActorData(DataVar.Health) >= 5);   // Strength/2 a frame once a second has passed
        // With the 70 frames before, this is 310 frames after Q, about 5.2 s.
        Play.Run("240*");
        Assert.Equal(ActorState.Active, Play.Player.actorState);
    }

    [Fact]
    public void WolfHowlFearsNearbyEnemiesForFiveSeconds()
    {
        var enemy = Charged("Alpha2", 5);
        Play.Run("Q");
        Assert.Equal(ActorState.Feared, enemy.actorState);
        Play.Run("60*");
        Assert.True(enemy.transform.position.x > 5.5f);                 // flees from the wolf
        // 310 frames after Q is about 5.2 s, just past the five seconds in the test name.
        Play.Run("250*");
        Assert.Equal(ActorState.Active, enemy.actorState);
    }

    [Fact]
    public void CheetahDashes()
    {
        // The enemy starts behind the player, at -2, and the dash goes right from x 3.
        Charged("Alpha4", -2);
        Play.Run("Q");
        Play.Run("10*");
        Assert.True(Play.Player.transform.position.x > 4);
        Assert.Equal(ActorState.Active, Play.Player.actorState);
    }

    [Fact]
    public void ChameleonTurnsInvisibleForFiveSeconds()
    {
        var enemy = Charged("Alpha7", 5);
        Play.Run("Q", "60*");
        Assert.True(Play.Player.actorInvisible);
        // 0.25 is exact in binary, so this float equality needs no tolerance.
        Assert.Equal(0.25f, Play.Player.skeleton.Skeleton.A);
        Assert.Equal(5, enemy.transform.position.x, 1);                 // ignores the player
        Play.Run("250*");
        Assert.False(Play.Player.actorInvisible);
    }

    [Fact]
    public void SquirrelAcornsHitAhead()
    {
        // The enemy is 1.5 ahead, and the acorns have landed by the end of the single Q frame.
        var enemy = Charged("Alpha3", 4.5f);
        float hp = enemy.GetActorData(DataVar.Health);
        Play.Run("Q");
        Assert.Equal(hp - 3, enemy.GetActorData(DataVar.Health));       // the Squirrel's Strength
    }

    [Fact]
    public void TurtleTakesNoDamageForFiveSeconds()
    {
        Charged("Alpha5", -5);
        Play.Run("Q");
        Play.Player.DamageHealth(50);
        Assert.Equal(100, Play.Player.GetActorData(DataVar.Health));
        // 300 frames is exactly five seconds, after which damage counts again.
        Play.Run("300*");
        Play.Player.DamageHealth(50);
        Assert.Equal(50, Play.Player.GetActorData(DataVar.Health), 0);
    }

    [Fact]
    public void BearSlamsTheGroundAround()
    {
        var enemy = Charged("Alpha6", 5.5f);
        float hp = enemy.GetActorData(DataVar.Health);
        Play.Run("Q");
        Assert.Equal(hp - 10, enemy.GetActorData(DataVar.Health));      // the Bear's Strength
        Assert.Equal("BOOM", Play.Player.animEntry.Animation.Name);
    }
}
