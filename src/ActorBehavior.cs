/*
 * Runs one game actor: a table of current and maximum stats, state-driven event dispatch,
 * movement, Spine animation, attacks, damage and healing. Start fills the stat table with zeros
 * and hooks up fear handling. SetActorAnimal then loads one animal's stats, skeleton and clips; if
 * it is called before Start, it is deferred to the next Update. Each Update raises the event for
 * the current actorState and then onActorDefault, so each state's behaviour comes from listeners
 * of these events, like the fear listener added in Start. Attacks find targets by tag and layer
 * and act on each target's ActorBehavior through DamageHealth and abilityCharge.
 */
using System.Collections.Generic;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Events;
using Animation = Spine.Animation;
using Tools;
using Tools.Actor;
using Tools.Animals;
using Tools.Draw;
using Tools.Identity;
using Tools.Interaction;
using Tools.Math;

/// <summary>
/// The attribute guarantees some Collider2D exists. SetActorAnimal still swaps in a fresh
/// BoxCollider2D for the controller.
/// </summary>
[RequireComponent(typeof(Collider2D))]
class ActorBehavior : MonoBehaviour
{
    /// <summary>
    /// Eight serialized events: one per actor state plus a default one. Update raises at most one
    /// state event and then onActorDefault every frame. Each property exposes its backing field, so
    /// listeners can be wired in the inspector or by code.
    /// </summary>
    [SerializeField] CustomEvent onActorDefaultEvent = new CustomEvent();
    public CustomEvent onActorDefault { get { return onActorDefaultEvent; } set { onActorDefaultEvent = value; } }

    [SerializeField] CustomEvent onActorActiveEvent = new CustomEvent();
    public CustomEvent onActorActive { get { return onActorActiveEvent; } set { onActorActiveEvent = value; } }

    [SerializeField] CustomEvent onActorSwimmingEvent = new CustomEvent();
    public CustomEvent onActorSwimming { get { return onActorSwimmingEvent; } set { onActorSwimmingEvent = value; } }

    [SerializeField] CustomEvent onActorChargingEvent = new CustomEvent();
    public CustomEvent onActorCharging { get { return onActorChargingEvent; } set { onActorChargingEvent = value; } }

    [SerializeField] CustomEvent onActorAbilityEvent = new CustomEvent();
    public CustomEvent onActorAbility { get { return onActorAbilityEvent; } set { onActorAbilityEvent = value; } }

    [SerializeField] CustomEvent onActorStunnedEvent = new CustomEvent();
    public CustomEvent onActorStunned { get { return onActorStunnedEvent; } set { onActorStunnedEvent = value; } }

    [SerializeField] CustomEvent onActorFearedEvent = new CustomEvent();
    public CustomEvent onActorFeared { get { return onActorFearedEvent; } set { onActorFearedEvent = value; } }

    [SerializeField] CustomEvent onActorDeathEvent = new CustomEvent();    
    public CustomEvent onActorDeath { get { return onActorDeathEvent; } set { onActorDeathEvent = value; } }

    /// <summary>
    /// Picks which state event Update raises. FearBehavior and the ability code in the subclass set
    /// it back to Active when their timers run out.
    /// </summary>
    public ActorState actorState;
    public AnimalType animalType;

    /// <summary>
    /// Stat table keyed first by stat, then by Value or ValueMax. It stays empty until Start runs,
    /// so every getter and setter below throws KeyNotFoundException if used earlier.
    /// </summary>
    protected Dictionary<DataVar, Dictionary<DataType, float>> ActorData = new Dictionary<DataVar, Dictionary<DataType, float>>();
    protected Controller2D controller;
    protected SpriteRenderer spriteRenderer;
    protected float attackCooldownTimer;
    public float abilityCharge;
    protected float targetVelocityX;
    protected float velocityXSmoothing;
    /// <summary>
    /// Set at the end of Start. SetActorAnimal checks it to decide whether the table can be written
    /// now or the request must wait in animalTypeToSet.
    /// </summary>
    bool variablesInitialized = false;
    public bool actorInvisible;
    public float actorInvisibilityTimer = 0;
    public float actorInvincibilityTimer = 0;

    /// <summary>
    /// Animal type waiting from an early SetActorAnimal call. AnimalType.Null means nothing is
    /// waiting.
    /// </summary>
    AnimalType animalTypeToSet;

    //Fear Data
    public FearData currentFear;

    //Animation Variables
    public AnimState animState;
    /// <summary>
    /// Entry of the last attack clip on track 1. Update polls its IsComplete to leave UsingAbility.
    /// </summary>
    public TrackEntry animEntry;

    //Audio and audio variables
    public AudioScript AS;

    public bool isPlayer = false;

    public string targetTag;



    // Use this for initialization
    public virtual void Start()
    {
        //Get references
        skeleton = gameObject.GetComponent<SkeletonAnimation>();
        // AudioScript is created here, so AS is null until Start has run.
        AS = gameObject.AddComponent<AudioScript>();

        Debug.Log("Initializing Variables");
        // Template row with Value and ValueMax at 0. Each stat gets its own copy through the
        // Dictionary copy constructor, so writing one stat never changes another.
        Dictionary<DataType, float> data = new Dictionary<DataType, float>();
        data.Add(DataType.Value, 0);
        data.Add(DataType.ValueMax, 0);
        // Enum.GetValues puts every DataVar member in the table. AnimalData.AnimalValues must
        // therefore have a row for each member, or SetActorAnimal fails on the missing key.
        foreach (DataVar dataVar in System.Enum.GetValues(typeof(DataVar)))
        {
            ActorData.Add(dataVar, new Dictionary<DataType, float>(data));
        }

        variablesInitialized = true;

        // While actorState is Feared, Update raises onActorFeared every frame. This listener
        // therefore runs FearBehavior once per frame until the fear wears off.
        onActorFeared.AddListener(() =>
        {          
            FearBehavior();
        });
    }

    //Animal to set the actor as.
    public void SetActorAnimal(AnimalType animalType)
    {
        if (variablesInitialized)
        {
            Debug.Log(animalType);            

            // Health carries over as a fraction, for the player only: at 25 of 50 health,
            // switching to an animal with a max of 75 leaves 37.5. Enemies, and a player with a
            // zero max, start at full health because the factor stays 1.
            float currentHealth = 1;
            if (isPlayer && animalType != AnimalType.Null && ActorData[DataVar.Health][DataType.ValueMax] != 0) { currentHealth = ActorData[DataVar.Health][DataType.Value] / ActorData[DataVar.Health][DataType.ValueMax]; }
            foreach (DataVar key in ActorData.Keys)
            {
                // Current and max are both reset from the animal's column, at index animalType
                // minus one. If an animal's enum value is 2, it reads column 1 of each row, e.g.
                // 75 health and 3 move speed. Only the inner dictionaries change, so enumerating
                // the outer keys stays valid.
                ActorData[key][DataType.Value] = ActorData[key][DataType.ValueMax] = AnimalData.AnimalValues[key][(int) (animalType - 1)];
            }
            ActorData[DataVar.Health][DataType.Value] *= currentHealth;

            this.animalType = animalType;
            // Slots 0 and 1 hold the looping idle and walk clips used by ApplyDefaultAnimation.
            // Slot 2 holds the clip BasicAttackActivation plays. Squirrel, turtle and chameleon
            // fill only slots 0 to 2.
            anims = new AnimationReferenceAsset[10];

            switch (animalType)
            {
                case AnimalType.Penguin:
                    skeleton.skeletonDataAsset = AssetBundleManager.LoadAsset<SkeletonDataAsset>("skeleton", "Penguin character_SkeletonData") as SkeletonDataAsset;
                    anims[0] = AssetBundleManager.LoadAsset<AnimationReferenceAsset>("penguin", "standing") as AnimationReferenceAsset;
                    anims[1] = AssetBundleManager.LoadAsset<AnimationReferenceAsset>("penguin", "walking") as AnimationReferenceAsset;
                    anims[2] = AssetBundleManager.LoadAsset<AnimationReferenceAsset>("penguin", "slap_01") as AnimationReferenceAsset;
                    anims[3] = AssetBundleManager.LoadAsset<AnimationReferenceAsset>("penguin", "super fight") as AnimationReferenceAsset;
                    AS.AnimalType_Player = 1;
                    break;

                case AnimalType.Wolf:
                    skeleton.skeletonDataAsset = AssetBundleManager.LoadAsset<SkeletonDataAsset>("skeleton", "wolfeeee_SkeletonData") as SkeletonDataAsset;
                    anims[0] = AssetBundleManager.LoadAsset<AnimationReferenceAsset>("wolf", "idle") as AnimationReferenceAsset;
                    anims[1] = AssetBundleManager.LoadAsset<AnimationReferenceAsset>("wolf", "walking") as AnimationReferenceAsset;
                    anims[2] = AssetBundleManager.LoadAsset<AnimationReferenceAsset>("wolf", "smack") as AnimationReferenceAsset;
                    anims[3] = AssetBundleManager.LoadAsset<AnimationReferenceAsset>("wolf", "howl attack") as AnimationReferenceAsset;
                    AS.AnimalType_Player = 2;
                    break;

                case AnimalType.Squirrel:
                    skeleton.skeletonDataAsset = AssetBundleManager.LoadAsset<SkeletonDataAsset>("skeleton", "squirrel 1_SkeletonData") as SkeletonDataAsset;
                    anims[0] = AssetBundleManager.LoadAsset<AnimationReferenceAsset>("squirrel", "idle") as AnimationReferenceAsset;
                    anims[1] = AssetBundleManager.LoadAsset<AnimationReferenceAsset>("squirrel", "walking") as AnimationReferenceAsset;
                    anims[2] = AssetBundleManager.LoadAsset<AnimationReferenceAsset>("squirrel", "throw them carns") as AnimationReferenceAsset;
                    AS.AnimalType_Player = 3;
                    break;

                case AnimalType.Cheetah:
                    skeleton.skeletonDataAsset = AssetBundleManager.LoadAsset<SkeletonDataAsset>("skeleton", "cheetahhhh 1_SkeletonData") as SkeletonDataAsset;
                    anims[0] = AssetBundleManager.LoadAsset<AnimationReferenceAsset>("cheetah", "animation") as AnimationReferenceAsset;
                    anims[1] = AssetBundleManager.LoadAsset<AnimationReferenceAsset>("cheetah", "walk") as AnimationReferenceAsset;
                    anims[2] = AssetBundleManager.LoadAsset<AnimationReferenceAsset>("cheetah", "smack") as AnimationReferenceAsset;
                    anims[3] = AssetBundleManager.LoadAsset<AnimationReferenceAsset>("cheetah", "run") as AnimationReferenceAsset;
                    AS.AnimalType_Player = 4;
                    break;

                case AnimalType.Bear:
                    skeleton.skeletonDataAsset = AssetBundleManager.LoadAsset<SkeletonDataAsset>("skeleton", "bear_SkeletonData") as SkeletonDataAsset;
                    anims[0] = AssetBundleManager.LoadAsset<AnimationReferenceAsset>("bear", "idle") as AnimationReferenceAsset;
                    anims[1] = AssetBundleManager.LoadAsset<AnimationReferenceAsset>("bear", "walking") as AnimationReferenceAsset;
                    anims[2] = AssetBundleManager.LoadAsset<AnimationReferenceAsset>("bear", "smack") as AnimationReferenceAsset;
                    anims[3] = AssetBundleManager.LoadAsset<AnimationReferenceAsset>("bear", "BOOM") as AnimationReferenceAsset;
                    AS.AnimalType_Player = 7;
                    break;

                case AnimalType.Turtle:
                    skeleton.skeletonDataAsset = AssetBundleManager.LoadAsset<SkeletonDataAsset>("skeleton", "tertile_SkeletonData") as SkeletonDataAsset;
                    anims[0] = AssetBundleManager.LoadAsset<AnimationReferenceAsset>("turtle", "idle") as AnimationReferenceAsset;
                    anims[1] = AssetBundleManager.LoadAsset<AnimationReferenceAsset>("turtle", "walk") as AnimationReferenceAsset;
                    anims[2] = AssetBundleManager.LoadAsset<AnimationReferenceAsset>("turtle", "HIDE") as AnimationReferenceAsset;
                    AS.AnimalType_Player = 6;
                    break;

                case AnimalType.Chameleon:
                    skeleton.skeletonDataAsset = AssetBundleManager.LoadAsset<SkeletonDataAsset>("skeleton", "chameleon_SkeletonData") as SkeletonDataAsset;
                    anims[0] = AssetBundleManager.LoadAsset<AnimationReferenceAsset>("chameleon", "idle") as AnimationReferenceAsset;
                    anims[1] = AssetBundleManager.LoadAsset<AnimationReferenceAsset>("chameleon", "walking") as AnimationReferenceAsset;
                    anims[2] = AssetBundleManager.LoadAsset<AnimationReferenceAsset>("chameleon", "walking") as AnimationReferenceAsset;
                    AS.AnimalType_Player = 8;
                    break;
            }
            skeleton.Initialize(true);
            animState = AnimState.Idle;

            abilityCharge = 0;

            // The old box collider is destroyed and a new one is added and handed to the
            // controller. Raycast origins are then refreshed so collision checks use the new
            // collider, and the actor is lifted by 0.25 on y.
            Destroy(gameObject.GetComponent<BoxCollider2D>());
            controller.collider = gameObject.AddComponent<BoxCollider2D>();
            controller.UpdateRaycastOrigins();
            Set.SetPositionY(transform, transform.position.y + .25f);
        }
        else //If for some reason SetActorAnimal is called before Start, correct by updating when Start resolves.
        {
            Debug.Log("Re-initializing");
            // Start has not filled the table yet, so the type is stored and Update applies it on
            // the first frame, which Unity runs after Start.
            animalTypeToSet = animalType;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Applies an animal stored by an early SetActorAnimal call, then clears the request so it
        // runs only once.
        if (animalTypeToSet != AnimalType.Null)
        {
            SetActorAnimal(animalTypeToSet);
            animalTypeToSet = AnimalType.Null;
        }

        // At most one state event fires per frame. States without a case raise only onActorDefault
        // below.
        switch (actorState)
        {
            case ActorState.Active:             onActorActive?.Invoke();
                break;

            case ActorState.Ability:            onActorAbility?.Invoke();
                break;

            case ActorState.Charging:           onActorCharging?.Invoke();
                break;

            case ActorState.Stunned:            onActorStunned?.Invoke();
                break;

            case ActorState.Feared:             onActorFeared?.Invoke();
                break;
        }
        onActorDefault?.Invoke();
        // Reset after all listeners have run, so a listener that changes the grounded acceleration
        // time affects only the current frame.
        accelerationTimeGroundedModifier = 1;        

        // A positive facing direction flips the sprite to scale -1 and a negative one sets 1. Zero
        // keeps the last scale.
        if (attackFacingDirection != 0) { curScale = (attackFacingDirection > 0) ? -1 : 1; }
        transform.localScale = new Vector2(curScale, 1);
        if (animState != AnimState.Null)
        {
            if (animState == AnimState.UsingAbility)
            {
                // An attack clip holds UsingAbility until its track entry completes, then the
                // actor falls back to the idle loop. While the clip plays, walking input does not
                // change it.
                if (animEntry.IsComplete)
                {  
                    animState = AnimState.Idle;
                    ApplyDefaultAnimation();
                }
            }
            else
            {   
                // The player walks with its input axis, an enemy with its own target speed.
                if ((isPlayer ? Input.GetAxis("Horizontal") : targetVelocityX) == 0)
                {                    
                    // Clips are set only when the state changes, so a looping clip is not
                    // restarted every frame.
                    if (animState != AnimState.Idle)
                    {
                        animState = AnimState.Idle;
                        ApplyDefaultAnimation();
                    }
                }
                else
                {                    
                    if(animState != AnimState.Walking)
                    {
                        animState = AnimState.Walking;
                        ApplyDefaultAnimation();
                    }
                }
            }
        }

        //Player Specific Behaviors
        if (isPlayer)
        {
            // The player regenerates Delta.Value(1) per frame, and a turtle gets Delta.Value(4) on
            // top. HealHealth caps the result at the maximum.
            HealHealth(Delta.Value(1));
            if(animalType == AnimalType.Turtle)
            {
                HealHealth(Delta.Value(4));
            }
        }        

        //All Actor Specific Behaviors
        HandleInvisibility();
        // The invincibility timer only counts down here. DamageHealth ignores all hits while it is
        // above zero.
        if (actorInvincibilityTimer > 0) { actorInvincibilityTimer -= Delta.Time(); }
    }

    /// <summary>
    /// Maps Idle to slot 0 and Walking to slot 1, looping on track 0. Other states leave the
    /// current clip alone.
    /// </summary>
    void ApplyDefaultAnimation()
    {
        switch (animState)
        {
            case AnimState.Idle:
                skeleton.AnimationState.SetAnimation(0, anims[0], true);
                break;
            case AnimState.Walking:
                skeleton.AnimationState.SetAnimation(0, anims[1], true);
                break;
        }
    }

    /// <summary>
    /// Counts actorInvisibilityTimer down and sets the skeleton alpha every frame: 0.25 for the
    /// player and 0.01 for others while the timer is above zero, and full opacity once it runs out.
    /// actorInvisible mirrors this for other code.
    /// </summary>
    void HandleInvisibility() //For Chameleon
    {
        var c = skeleton.Skeleton;
        if (actorInvisibilityTimer > 0)
        {
            actorInvisibilityTimer -= Delta.Time();
            actorInvisible = true;
            if (isPlayer)
            {
                c.A = 0.25f;
            }
            else
            {
                c.A = 0.01f;
            }
        }
        else
        {
            actorInvisible = false;
            c.A = 1;
        }
    }

    //Move function with acceleration time for smooth stop/start.
    public void DefaultMovement()
    {
        // SmoothDamp eases velocity.x toward targetVelocityX, taking 0.1 times the modifier on the
        // ground and 0.2 in the air. velocityXSmoothing carries its rate between calls.
        velocity.x = Mathf.SmoothDamp(velocity.x, targetVelocityX, ref velocityXSmoothing, 
            (controller.collisions.below) ? accelerationTimeGrounded * accelerationTimeGroundedModifier: accelerationTimeAirborne);

        // Gravity accumulates only while airborne. Touching ground zeroes vertical speed, so it
        // does not build up while standing.
        if (!controller.collisions.below) { velocity.y += Delta.Value(defaultGravity); }
        else { velocity.y = 0; }

        controller.Move(velocity);
    }

    //Move function with no acceleration for precise position changes
    public void PreciseMovement()
    {
        // Clearing the smoothing rate stops a later DefaultMovement from continuing an old
        // SmoothDamp ramp.
        velocityXSmoothing = 0;
        velocity.x = targetVelocityX;

        if (!controller.collisions.below) { velocity.y += Delta.Value(defaultGravity); }
        else { velocity.y = 0; }

        controller.Move(velocity);
    }

    /// <summary>
    /// currentFear.fearObject must be set before the state becomes Feared, as HowlFear does.
    /// </summary>
    public void FearBehavior()
    {
        // The actor flees only within 3 units of the fear source, at full MoveSpeed away from it.
        // An actor at x 5 with the source at x 4 gets sign(1) = +1 and runs right. Unity's
        // Mathf.Sign returns 1 for 0, so at equal x it also runs right.
        if(Calcf.DistanceToPosition(transform.position, currentFear.fearObject.transform.position) <= 3)
        {
            Debug.Log(transform.position.x - currentFear.fearObject.transform.position.x);
            targetVelocityX = Mathf.Sign(transform.position.x - currentFear.fearObject.transform.position.x) * 
                ActorData[DataVar.MoveSpeed][DataType.Value];
            Debug.Log(targetVelocityX);
        }
        else
        {
            targetVelocityX = 0;
        }

        //Fear System end behavior
        currentFear.fearDuration -= Delta.Time();
        if(currentFear.fearDuration <= 0)
        {
            actorState = ActorState.Active;
            currentFear.fearObject = null;
        }
    }

    /// <summary>
    /// Hits everything tagged targetTag on the Actor layer within AttackRadius of a point offset by
    /// Vector.x(attackFacingDirection) times AttackRange. The area is drawn in red for 0.5.
    /// </summary>
    protected void BasicAttackActivation()
    {
        Vector2 areaLocation = transform.position + Vector.x(attackFacingDirection) * ActorData[DataVar.AttackRange][DataType.Value];
        Draw.Circle(areaLocation, ActorData[DataVar.AttackRadius][DataType.Value], Color.red, 0.5f, false);
        Interact.Inrange(areaLocation, ActorData[DataVar.AttackRadius][DataType.Value], targetTag, (int)Layer.Actor, BasicAttack);
        // The cooldown is the inverse of attack speed: a penguin's 4 gives 0.25 and a turtle's
        // 0.75 gives about 1.33. A speed of 0 yields an infinite float rather than an error.
        attackCooldownTimer = 1 / ActorData[DataVar.AttackSpeed][DataType.Value];

        AS.playPlayerSound(6);
        // The attack clip plays once on track 1. Its entry is kept so Update can wait for it to
        // finish.
        animState = AnimState.UsingAbility;
        animEntry = skeleton.AnimationState.SetAnimation(1, anims[2], false);
    }

    /// <summary>
    /// Each target hit loses Strength health and gains half of it as ability charge, while the
    /// attacker gains the full Strength. With strength 2, the target loses 2 and gains 1, and the
    /// attacker gains 2. The target must carry an ActorBehavior.
    /// </summary>
    protected void BasicAttack(GameObject gameObject)
    {
        gameObject.GetComponent<ActorBehavior>().DamageHealth(ActorData[DataVar.Strength][DataType.Value]);
        abilityCharge += ActorData[DataVar.Strength][DataType.Value];
        gameObject.GetComponent<ActorBehavior>().abilityCharge += ActorData[DataVar.Strength][DataType.Value] / 2;
    }

    /// <summary>
    /// While invincible, the hit is ignored entirely, sound included. Health is not floored at
    /// zero: 3 health hit for 5 becomes -2, raising the death event with sound 0, and any later hit
    /// plays sound 1.
    /// </summary>
    public void DamageHealth(float value)
    {
        if (actorInvincibilityTimer > 0) { return; }
        bool wasAlive = ActorData[DataVar.Health][DataType.Value] > 0;
        ActorData[DataVar.Health][DataType.Value] -= value;
        // Death fires once, on the hit that takes health to zero or below.
        if (wasAlive && ActorData[DataVar.Health][DataType.Value] <= 0) { onActorDeath?.Invoke(); AS.playPlayerSound(0); }
        else
            AS.playPlayerSound(1);
    }

    /// <summary>
    /// Adds the value and clamps it to ValueMax. There is no lower bound, so a negative value
    /// lowers health.
    /// </summary>
    public void HealHealth(float value)
    {
        ActorData[DataVar.Health][DataType.Value] += value;
        if (ActorData[DataVar.Health][DataType.Value] > ActorData[DataVar.Health][DataType.ValueMax]) 
        { ActorData[DataVar.Health][DataType.Value] = ActorData[DataVar.Health][DataType.ValueMax]; }
    }

    /// <summary>
    /// Writes the current value only, with no clamping against the maximum.
    /// </summary>
    public void SetActorData(DataVar dataVar, float value)
    {
        ActorData[dataVar][DataType.Value] = value;
    }

    public float GetActorData(DataVar dataVar)
    {
        return ActorData[dataVar][DataType.Value];
    }

    /// <summary>
    /// Changes only the maximum. A current value above the new maximum stays until HealHealth
    /// clamps it.
    /// </summary>
    public void SetActorDataMax(DataVar dataVar, float valueMax)
    {
        ActorData[dataVar][DataType.ValueMax] = valueMax;
    }

    public float GetActorDataMax(DataVar dataVar)
    {
        return ActorData[dataVar][DataType.ValueMax];
    }  

    /// <summary>
    /// Last horizontal scale applied by Update, kept while the facing direction is zero.
    /// </summary>
    int curScale = 1;

    /// <summary>
    /// Its sign picks the sprite flip in Update, and its value is passed to Vector.x for the attack
    /// point.
    /// </summary>
    protected int attackFacingDirection = 1;
    protected Vector2 velocity = Vector2.zero;

    /// <summary>
    /// -2/(0.6*0.6) ≈ -5.56, the form -2h/t² with h = 1 and t = 0.6. Both movement methods add it
    /// through Delta.Value on each airborne call.
    /// </summary>
    protected float defaultGravity = -(2 * 1f) / ((.6f) * (.6f));
    protected float gravity = -(2 * 1f) / ((.6f) * (.6f));

    /// <summary>
    /// SmoothDamp times for DefaultMovement. The grounded one is multiplied by
    /// accelerationTimeGroundedModifier, which Update resets to 1 each frame.
    /// </summary>
    protected float accelerationTimeGrounded = .1f;
    protected float accelerationTimeGroundedModifier = 1;
    protected float accelerationTimeAirborne = .2f;

    public SkeletonAnimation skeleton;

    /// <summary>
    /// Rebuilt by SetActorAnimal with ten slots, of which the first three or four are filled.
    /// </summary>
    public AnimationReferenceAsset[] anims;
}
