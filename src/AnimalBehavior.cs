/*
 * Adds each animal's ability to an actor. PenguinRage and CheetahDash are timed: each call counts
 * abilityDuration, set beforehand through SetAbilityDuration, down by Delta.Time(). At zero they
 * call EndAbilityState, which removes every onActorAbility listener and returns the actor to
 * Active. The other abilities act once per call, hitting or frightening targets in a circle or
 * starting turtle invincibility.
 */
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Events;
using Tools;
using Tools.Actor;
using Tools.Animals;
using Tools.Draw;
using Tools.Identity;
using Tools.Interaction;

class AnimalBehavior : ActorBehavior
{
    protected bool usingAbility;

    float abilityDuration;
    bool abilitySoundPlayed;

    public void SetAbilityDuration(float duration)
    {
        abilityDuration = duration;
    }


    public void PenguinRage()
    {
        // Mathf.Lerp ramps a factor from 0 at 5 remaining to 1 at 2.5 remaining, and speed is half
        // MoveSpeed times that factor in the facing direction. With 4 remaining and move speed 2,
        // t = 0.4 gives 0.4. A start above 5 makes t negative, which Lerp clamps to 0.
        targetVelocityX = ActorData[DataVar.MoveSpeed][DataType.Value] / 2 * attackFacingDirection * Mathf.Lerp(Mathf.Sin(0), Mathf.Sign((Mathf.PI / 2)), (5 - abilityDuration)/2.5f);
        abilityDuration -= Delta.Time();
        // Area hits begin once 4 remain, and the rage sound plays once per ability.
        if (abilityDuration <= 4)
        {
            PenguinRageAttackBehavior();
            if (!abilitySoundPlayed)
            {
                AS.playPlayerSound(5);
                abilitySoundPlayed = true;
            }
           
        }
        // Over the last 0.75 the speed shrinks linearly: at 0.375 remaining it is halved.
        if(abilityDuration <= .75f)
        {
            targetVelocityX *= abilityDuration/.75f;
        }

        if (abilityDuration <= 0)
        {
            EndAbilityState();
        }
    }

    void PenguinRageAttackBehavior()
    {
        if (animalType != AnimalType.Null)
        {           
            // A leftover cooldown is run down first. After that the cooldown stays 0, so every
            // call hits again, for half Strength.
            if (attackCooldownTimer <= 0)
            {
                Vector2 areaLocation = transform.position + Vector.x(attackFacingDirection) * ActorData[DataVar.AttackRange][DataType.Value];
                Draw.Circle(areaLocation, ActorData[DataVar.AttackRadius][DataType.Value], Color.red, 0.5f, false);
                Interact.Inrange(areaLocation, ActorData[DataVar.AttackRadius][DataType.Value], targetTag, (int)Layer.Actor, PenguinRageAttack);
                attackCooldownTimer = 0;
            }
            else
            {
                attackCooldownTimer -= Delta.Time();
            }            
        }
    }

    void PenguinRageAttack(GameObject gameObject)
    {
        gameObject.GetComponent<ActorBehavior>().DamageHealth(ActorData[DataVar.Strength][DataType.Value] / 2);
    }

    public void WolfHowl()
    {
        //This is for Wolf
        float areaRadius = 3;
        Draw.Circle(transform.position, areaRadius, Color.grey, 0.5f, false, 1, true);
        // The howl radius equals FearBehavior's flee distance of 3. This actor is passed as the
        // fear source for each target.
        Interact.Inrange<GameObject>(transform.position, areaRadius, targetTag, (int)Layer.Actor, HowlFear, gameObject);
    }

    void HowlFear(GameObject gameObject, GameObject sourceObject)
    {
        // The fear data is set before the state switch, so FearBehavior finds a source with a 5
        // countdown.
        gameObject.GetComponent<ActorBehavior>().currentFear = new FearData(sourceObject, 5f);
        gameObject.GetComponent<ActorBehavior>().actorState = ActorState.Feared;
    }

    public void SquirrelAcorns()
    {
        float areaRadius = 1.5f;
        // The offset and radius are a fixed 1.5, independent of the attack stats. Hits deal full
        // Strength through AbilityAttack.
        Vector2 areaLocation = transform.position + Vector.x(attackFacingDirection) * 1.5f;
        Draw.Circle(areaLocation, areaRadius, Color.grey, 0.5f, false, 1, true);
        Interact.Inrange(areaLocation, areaRadius, targetTag, (int)Layer.Actor, AbilityAttack);
    }

    public void TurtleInvincibility()
    {
        // DamageHealth ignores hits until ActorBehavior.Update counts this down to zero.
        actorInvincibilityTimer = 5;
    }

    public void BearGroundslam()
    {
        float areaRadius = 3;
        Draw.Circle(transform.position, areaRadius, Color.grey, 0.5f, false, 1, true);
        Interact.Inrange(transform.position, areaRadius, targetTag, (int)Layer.Actor, AbilityAttack);
    }

    void AbilityAttack(GameObject gameObject)
    {
        gameObject.GetComponent<ActorBehavior>().DamageHealth(ActorData[DataVar.Strength][DataType.Value]);
    }

    public void CheetahDash()
    {
        // A fixed 30 in the facing direction, ignoring MoveSpeed.
        targetVelocityX = 30 * attackFacingDirection;
        abilityDuration -= Delta.Time();
        if (abilityDuration <= 0)
        {
            EndAbilityState();
        }

    }

    void EndAbilityState()
    {
        // Resetting abilitySoundPlayed lets the next rage play its sound again.
        onActorAbility.RemoveAllListeners();
        actorState = ActorState.Active;
        abilitySoundPlayed = false;        
    }
}
