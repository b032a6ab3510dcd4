/*
 * Holds one animal's stats as a value type: its type, health, movement, attack figures and an
 * ability delegate. Every field is private and is set only through the constructor.
 */
using System;
using UnityEngine;

namespace Tools.Animals
{
    internal struct AnimalData
    {
        private AnimalType animalType;
        private int health;
        private int moveSpeed;
        private int jumpHeight;
        private int strength;
        private float attackSpeed;
        private float attackRange;
        private float attackRadius;
        /// <summary>
        /// A parameterless Action, unlike the Action&lt;AnimalBehavior&gt; delegates that
        /// AnimalSkill hands out.
        /// </summary>
        private Action animalAbility;

        public AnimalData(AnimalType animalType, int health, int moveSpeed, int jumpHeight, int strength, float attackSpeed, float attackRange, float attackRadius, Action animalAbility)
        {
            this.animalType = animalType;
            this.health = health;
            this.moveSpeed = moveSpeed;
            this.jumpHeight = jumpHeight;
            this.strength = strength;
            this.attackSpeed = attackSpeed;
            this.attackRange = attackRange;
            this.attackRadius = attackRadius;
            this.animalAbility = animalAbility;
        }
    }
}
