/*
 * Drives a non-player animal: Start marks it as an enemy aiming at Player-tagged actors, gives it
 * a health bar bound to its Health data and hooks three events. When the active event fires,
 * EnemyAI picks a target, sets a horizontal speed, triggers the animal skill once its charge is
 * full and basic-attacks when in range and off cooldown. The death event destroys the object.
 */
using Tools;
using Tools.Actor;
using Tools.Animals;
using Tools.Identity;
using Tools.Math;
using Tools.StatusBar;
using UnityEngine;
using Tools.Interaction;

class EnemyBehavior : AnimalBehavior
{
  GameObject target;

  bool canAttack;

  public override void Start()
  {
    base.Start();

    isPlayer = false;
    targetTag = Tools.Identity.Tag.Player.ToString();

    controller = GetComponent<Controller2D>();
    spriteRenderer = gameObject.GetComponent<SpriteRenderer>();

    InitEnemyHealthBar();

    onActorActive.AddListener(() => EnemyAI());
    onActorDefault.AddListener(() => DefaultMovement());
    onActorDeath.AddListener(() => EnemyDeath());
  }

  void InitEnemyHealthBar()
  {
    StatusBarBuilder.Create
      (
      gameObject, StatusBarType.Rectangle, StatusBarDir.Left,
      new VariableRef<float>(() => ActorData[DataVar.Health][DataType.Value], (value) => ActorData[DataVar.Health][DataType.Value] = value),
      new VariableRef<float>(() => ActorData[DataVar.Health][DataType.ValueMax], (value) => ActorData[DataVar.Health][DataType.ValueMax] = value),
      new Vector2(0.03f, 0.02f), new Vector3(-0.5f, 0.85f), Color.green
      );
  }

  void EnemyAI()
  {
    target = Find.FirstInrange(transform.position, 3f, Tools.Identity.Tag.Player.ToString(), (int)Layer.Actor);



    // An invisible player counts as no target: speed drops to 0 and attacking is off.
    if (target != null 
      && !target.GetComponent<ActorBehavior>().actorInvisible)
    {
      // The sign is +1 when the target is to the right: self at 2 and target at 5 give -Sign(-3) =
      // +1, so the speed is +MoveSpeed.
      targetVelocityX = -Mathf.Sign(transform.position.x - target.transform.position.x) * ActorData[DataVar.MoveSpeed][DataType.Value];      
      
      attackFacingDirection = (int)Mathf.Sign(targetVelocityX);
      var distanceAttackRangeCompare = Calcf.DistanceToPosition(transform.position, target.transform.position);
      var attackRange = ActorData[DataVar.AttackRange][DataType.Value];

      // Against a slower target in range, speed toward it is the distance ratio: 1.5 within a
      // range of 3 gives 0.5.
      if (distanceAttackRangeCompare < attackRange 
        && target.GetComponent<ActorBehavior>().GetActorData(DataVar.MoveSpeed) < ActorData[DataVar.MoveSpeed][DataType.Value])
      {
        targetVelocityX = attackFacingDirection * distanceAttackRangeCompare / attackRange;        
        velocityXSmoothing = 0f;        
      }

      // Attacking needs the distance strictly below attackRange; a target exactly at the range is
      // not attacked.
      if (distanceAttackRangeCompare < attackRange)
        canAttack = true;
      else
        canAttack = false;
    }
    else
    {
      targetVelocityX = 0;      
      canAttack = false;
    }

    // The skill check runs with or without a target, and the charge resets to 0 even when the
    // animal has no skill to invoke.
    if (abilityCharge >= AnimalSkill.GetAnimalSkillCharge(animalType))
    {
      AnimalSkill.GetAnimalSkill(animalType)?.Invoke(this);
      abilityCharge = 0f;
    }
    if (canAttack && attackCooldownTimer <= 0f)
    {
      BasicAttackActivation();
    }
    // The cooldown keeps falling on every call, also once below zero.
    attackCooldownTimer -= Delta.Time();
  }

  void EnemyDeath()
  {
    Destroy(gameObject);
  }

}
