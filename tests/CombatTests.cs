using System.Linq;
using Tools.Actor;
using Tools.Animals;
using UnityEngine;
using Xunit;

public class CombatTests
{
    static int Count(string name) => StandInEngine.Objects.Count(o => o.name == name);

    [Fact]
    public void AttackHitsTheEnemyAheadChargesBothAndCoolsDown()
    {
        var enemy = Play.LevelWithEnemy("Alpha2", 3, 4);   // Wolf: Strength 4, AttackSpeed 3
        float hp = enemy.GetActorData(DataVar.Health);
        var status = Play.Run("mouse=1800,540", "Mouse0");
        Assert.Equal(hp - 4, enemy.GetActorData(DataVar.Health));
        // The attacker gains 4 charge, the same as the damage, and the victim gains 2, half of it.
        Assert.Equal(4, Play.Player.abilityCharge);
        Assert.Equal(2, enemy.abilityCharge);
        Assert.Contains("Player:Wolf_Attack", status);
        Assert.Equal(AnimState.UsingAbility, Play.Player.animState);
        Assert.Equal(1, Count("DrawObj_Circle"));
        Play.Run("2*");
        Assert.Equal(0, Count("DrawObj_Circle"));

        status = Play.Run("70* Mouse0");                       // cooldown 1/3 s: three more attacks
        // Splitting on the name gives one more part than there are matches, so three attacks give
        // four parts and a count of 3.
        Assert.Equal(3, status.Split("Player:Wolf_Attack").Length - 1);
    }

    [Fact]
    public void AttackFacesTheMouseSide()
    {
        var enemy = Play.LevelWithEnemy("Alpha2", 3, 4);
        float hp = enemy.GetActorData(DataVar.Health);
        Play.Run("mouse=0,540", "Mouse0");                       // mouse left of the player, enemy to the right
        Assert.Equal(hp, enemy.GetActorData(DataVar.Health));
        Assert.Equal(1, Play.Player.transform.localScale.x);     // facing left: the art's own side
    }

    [Fact]
    public void HitDeathAndRegeneration()
    {
        var enemy = Play.LevelWithEnemy("Alpha2", 3, 4);
        // At 5 health, one Wolf hit of 4 leaves 1, and the second hit kills it.
        enemy.SetActorData(DataVar.Health, 5);
        var status = Play.Run("mouse=1800,540", "Mouse0");
        Assert.Equal(1, enemy.GetActorData(DataVar.Health));
        Assert.True(enemy != null);
        Assert.Contains(enemy.animalType + "_Hit", status);
        // 30 frames is half a second, past the 1/3 s cooldown, so the next Mouse0 attacks again.
        status = Play.Run("30* Mouse0");
        Assert.True(enemy == null);                           // destroyed at the end of the frame
        Assert.Contains("_Death", status);

        Play.Player.transform.position = new Vector3(-8, -0.5f);   // away from the spawned enemies
        Play.Player.SetActorData(DataVar.Health, 10);
        Play.Run("60*");
        // Sixty frames at 1 a second add 1, checked to one decimal.
        Assert.Equal(11, Play.Player.GetActorData(DataVar.Health), 1);   // 1 a second
        Play.Run("Alpha5");                                   // Turtle: 5 a second, never above max
        Play.Player.SetActorData(DataVar.Health, 10);
        Play.Run("60*");
        Assert.Equal(15, Play.Player.GetActorData(DataVar.Health), 1);
        Play.Run("1200*");
        Assert.Equal(Play.Player.GetActorDataMax(DataVar.Health), Play.Player.GetActorData(DataVar.Health));
    }

    [Fact]
    public void SpawnerSpawnsEveryIntervalUpToTheTotal()
    {
        Play.Start("Level");
        Play.Run("1*");
        var enemies = GameObject.FindGameObjectWithTag("Enemy");
        Assert.Equal(new Vector3(4, 0), enemies.transform.position);
        Assert.Equal(14, enemies.layer);
        Assert.Equal(1 << 16, enemies.GetComponent<Controller2D>().collisionMask.value);
        Assert.Equal(AnimalType.Null, enemies.GetComponent<EnemyBehavior>().animalType);   // set on its first Update
        Play.Run("1*");
        Assert.Contains(enemies.GetComponent<EnemyBehavior>().animalType, new[] { AnimalType.Penguin, AnimalType.Wolf });
        Assert.Equal(enemies.GetComponent<EnemyBehavior>().animalType.ToString(), enemies.name);

        // 292 frames in all, about 4.9 s, still gives one enemy; 312 frames, about 5.2 s, gives
        // two; 1212 frames, about 20 s, gives only three.
        Play.Run("290*");
        Assert.Single(Play.All<EnemyBehavior>());
        Play.Run("20*");
        Assert.Equal(2, Play.All<EnemyBehavior>().Length);
        Play.Run("900*");
        Assert.Equal(3, Play.All<EnemyBehavior>().Length);
    }

    [Fact]
    public void EnemyChasesAttacksAndShowsItsHealth()
    {
        var enemy = Play.LevelWithEnemy("Alpha2", 2, 4);
        Play.Run("20*");
        Assert.True(enemy.transform.position.x < 3.9f);        // within 3 units: chases
        Assert.Equal(AnimState.Walking, enemy.animState);      // its own motion, not the player's input

        float hp = Play.Player.GetActorData(DataVar.Health);
        var status = Play.Run("60*");                          // reaches the player and attacks on cooldown
        float strength = enemy.GetActorData(DataVar.Strength);
        // The player regenerates about 1 a second, so over these 60 frames the loss can fall short
        // of the damage by about 1, hence the 1.1 margin.
        Assert.True(hp - Play.Player.GetActorData(DataVar.Health) >= strength - 1.1f);
        Assert.Contains(enemy.animalType + "_Attack", status);

        var bar = StandInEngine.Objects.Single(o => o.name == enemy.name + "'s StatusBar");
        enemy.SetActorData(DataVar.Health, enemy.GetActorDataMax(DataVar.Health) / 4);
        Play.Run("1*");
        // Full width is a scale of 0.03, so a quarter is 0.0075, checked to 4 decimals.
        Assert.Equal(0.25f * 0.03f, bar.transform.localScale.x, 4);   // a quarter of its width
        Assert.Equal(enemy.transform.position.x - 0.5f - 0.03f, bar.transform.position.x, 2);
        Assert.Equal(enemy.transform.position.y + 0.85f, bar.transform.position.y, 2);
    }

    [Fact]
    public void EnemyStaysWhenThePlayerIsFarOrInvisible()
    {
        // The player at -1 is 5 units from the enemy at 4, beyond the 3-unit chase range.
        var enemy = Play.LevelWithEnemy("Alpha2", -1, 4);
        Play.Run("20* D");
        Assert.Equal(4, enemy.transform.position.x, 2);
        Assert.Equal(AnimState.Idle, enemy.animState);

        // At 2 units the enemy would chase, as in EnemyChasesAttacksAndShowsItsHealth; the
        // invisibility timer of 5 is what keeps it still.
        Play.Player.transform.position = new Vector3(2, -0.5f);
        Play.Player.actorInvisibilityTimer = 5;
        Play.Run("20*");
        Assert.True(Play.Player.actorInvisible);
        Assert.Equal(4, enemy.transform.position.x, 2);
    }

    [Fact]
    public void EnemyInRangeOfASlowerTargetMovesTowardIt()
    {
        var enemy = Play.LevelWithEnemy("Alpha5", 3.9f, 4);    // Turtle: slower than Penguin and Wolf
        Play.Run("10*");
        Assert.True(enemy.transform.position.x < 4);
    }

    [Fact]
    public void EnemyUsesItsAbilityWhenCharged()
    {
        var enemy = Play.LevelWithEnemy("Alpha2", -1, 4);
        // A full charge with the player 5 units away, so a single frame is enough for the enemy to
        // spend it.
        enemy.abilityCharge = AnimalSkill.GetAnimalSkillCharge(enemy.animalType);
        Play.Run("1*");
        Assert.Equal(0, enemy.abilityCharge);
    }

    [Fact]
    public void HudShowsHealthAndCharge()
    {
        Play.Start("Level");
        Play.Run("Alpha2");                                    // Wolf: 75 health, ability costs 175
        Play.Player.SetActorData(DataVar.Health, 30);
        Play.Player.abilityCharge = 35;
        var status = Play.Run("1*");
        // 30 of 75 health is 0.40 and 35 of 175 charge is 0.20, the two HUD fill figures.
        Assert.Contains("| hud 0.40 0.20 |", status);
    }
}
