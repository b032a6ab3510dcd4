/*
 * Maps each AnimalType to an ability method and a charge cost, and runs those abilities against an
 * AnimalBehavior. GetAnimalSkill returns a delegate that the caller invokes with the acting
 * animal. Some delegates only call the matching AnimalBehavior method. Others first set animation
 * and actor state, an ability duration and listeners on onActorAbility. Types not listed in the
 * switches give a null delegate and a charge of -1, so callers must check before invoking.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using Tools.Actor;

namespace Tools.Animals
{
    internal static class AnimalSkill
    {
        /// <summary>
        /// Returns static method groups as Action&lt;AnimalBehavior&gt;. They capture no state, so
        /// the animal to act on is supplied only when the delegate is invoked.
        /// </summary>
        public static Action<AnimalBehavior> GetAnimalSkill(AnimalType animalType)
        {
            switch (animalType)
            {
                case AnimalType.Penguin:
                    return PenguinRage;
                case AnimalType.Wolf:
                    return WolfHowl;
                case AnimalType.Squirrel:
                    return SquirrelAcorns;
                case AnimalType.Cheetah:
                    return CheetahDash;
                case AnimalType.Kangaroo:
                    return KangarooSuperjump;
                case AnimalType.Turtle:
                    return TurtleInvincibility;
                case AnimalType.Bear:
                    return BearGroundslam;
                case AnimalType.Chameleon:
                    return ChameleonInvisiblity;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Charge cost per type as an int. The -1 default lies below every listed value, so a
        /// caller can tell an unlisted type apart from a real cost.
        /// </summary>
        public static int GetAnimalSkillCharge(AnimalType animalType)
        {
            switch (animalType)
            {
                case AnimalType.Penguin:
                    return 300;
                case AnimalType.Wolf:
                    return 175;
                case AnimalType.Squirrel:
                    return 100;
                case AnimalType.Cheetah:
                    return 25;
                case AnimalType.Kangaroo:
                    return 25;
                case AnimalType.Turtle:
                    return 100;
                case AnimalType.Bear:
                    return 200;
                case AnimalType.Chameleon:
                    return 50;
                default:
                    return -1;
            }
        }


       



        /// <summary>
        /// Plays anims[3] on track 1 without looping and marks the actor as using its ability, with
        /// a duration of 5. UnityEvent calls listeners in the order they were added, so PenguinRage
        /// runs before DefaultMovement each time onActorAbility fires. Each call to this method
        /// adds another such pair.
        /// </summary>
        static void PenguinRage(AnimalBehavior animalBehavior)
        {

            animalBehavior.animState = AnimState.UsingAbility;
            animalBehavior.animEntry = animalBehavior.skeleton.AnimationState.SetAnimation(1, animalBehavior.anims[3], false);

            animalBehavior.actorState = ActorState.Ability;

            animalBehavior.SetAbilityDuration(5);

            animalBehavior.onActorAbility.AddListener(() => animalBehavior.PenguinRage());
            animalBehavior.onActorAbility.AddListener(() => animalBehavior.DefaultMovement());


        }

        private static void WolfHowl(AnimalBehavior animalBehavior)
        {

            animalBehavior.WolfHowl();

        }
        private static void SquirrelAcorns(AnimalBehavior animalBehavior)
        {

            animalBehavior.SquirrelAcorns();

        }
        /// <summary>
        /// Follows the same pattern as PenguinRage, with a 0.1 duration and no change to the
        /// animation.
        /// </summary>
        static void CheetahDash(AnimalBehavior animalBehavior)
        {
            animalBehavior.actorState = ActorState.Ability;

            animalBehavior.SetAbilityDuration(0.1f);
            animalBehavior.onActorAbility.AddListener(() => animalBehavior.CheetahDash());
            animalBehavior.onActorAbility.AddListener(() => animalBehavior.DefaultMovement());

        }
        static void KangarooSuperjump(AnimalBehavior animalBehavior)
        {

        }
        static void TurtleInvincibility(AnimalBehavior animalBehavior)
        {
            animalBehavior.TurtleInvincibility();
        }
        /// <summary>
        /// Sets the animation state and starts anims[3] on track 1 before handing off to
        /// AnimalBehavior.BearGroundslam.
        /// </summary>
        static void BearGroundslam(AnimalBehavior animalBehavior)
        {
            animalBehavior.animState = AnimState.UsingAbility;
            animalBehavior.animEntry = animalBehavior.skeleton.AnimationState.SetAnimation(1, animalBehavior.anims[3], false);

            animalBehavior.BearGroundslam();
        }
        static void ChameleonInvisiblity(AnimalBehavior animalBehavior)
        {
            // Assigns rather than adds, so using the ability again resets the timer to 5 instead
            // of stacking.
            animalBehavior.actorInvisibilityTimer = 5;
        }


    }
}
