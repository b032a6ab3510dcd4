/*
 * Adds player control to an animal actor. Start derives gravity and jump speed, then hooks
 * handlers onto the actor's events. On onActorActive, input drives movement with wall slides and
 * jumps, keys 1–7 change animal, left click attacks on a cooldown, and Q spends a full ability
 * charge. On onActorDefault, the attack facing follows the mouse and E spawns a debug enemy of the
 * current animal.
 */
using Tools;
using Tools.PlayerInput;
using Tools.Actor;
using Tools.Animals;
using Tools.Identity;
using UnityEngine;

internal class PlayerBehavior : AnimalBehavior
{
    //Jump management
    public float jumpHeight;
    public float timeToJumpApex;
    private float jumpVelocity;
    public float wallSlideSpeedMax = 3;
    public float wallSlideVelocity;
    public float jumpLimit;
    private float jumpCount;

    private Vector2 startPos;


    public override void Start()
    {
        // Parent stats and behaviour are inherited.
        base.Start();

        isPlayer = true;
        targetTag = Tools.Identity.Tag.Enemy.ToString();

        controller = GetComponent<Controller2D>();
        spriteRenderer = gameObject.GetComponent<SpriteRenderer>();

        InitPlayerMovement();

        onActorActive.AddListener(delegate
        {
            PlayerMovement();
        });
        onActorActive.AddListener(delegate
        {
            PlayerTransformation();
        });
        onActorActive.AddListener(delegate
        {
            BasicAttackBehavior();
        });
        onActorActive.AddListener(delegate
        {
            AnimalAbilityBehavior();
        });

        onActorDefault.AddListener(delegate
        {
            PlayerUpdate();
        });
    }

    private void InitPlayerMovement()
	{
        startPos = transform.position;
        // From h = -g t²/2, gravity is g = -2h/t² and jump speed is v = |g| t. For example,
        // jumpHeight 4 and timeToJumpApex 0.4 give gravity -50 and jumpVelocity 20.
        gravity = -(2 * jumpHeight) / Mathf.Pow(timeToJumpApex, 2);
		jumpVelocity = Mathf.Abs(gravity) * timeToJumpApex;
        print("Gravity: " + gravity + " Jump Velocity: " + jumpVelocity);
	}

    private void PlayerUpdate()
    {
        // Facing is +1 when the mouse x is right of the player and -1 otherwise, including when it
        // is directly above.
        attackFacingDirection = Tools.PlayerInput.Mouse.Position().x - this.transform.position.x > 0f ? 1 : -1;

        DebugSpawner();
    }


    private void PlayerMovement()
    {
        Vector2 input = new Vector2(Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical"));
        float targetVelocityX = input.x * ActorData[Tools.Actor.DataVar.MoveSpeed][DataType.Value];
        velocity.x = Mathf.SmoothDamp(velocity.x, targetVelocityX, ref velocityXSmoothing, (controller.collisions.below) ? accelerationTimeGrounded : accelerationTimeAirborne);
        
        
        bool wallSliding = false;
        // A wall slide needs side contact, no ground below, and downward motion; the fall speed is
        // then capped at wallSlideSpeedMax.
        if ((controller.collisions.left || controller.collisions.right) && !controller.collisions.below && velocity.y < 0) {
            
            wallSliding = true;

            if (velocity.y < -wallSlideSpeedMax)
            {
                velocity.y = -wallSlideSpeedMax;
            }
        }

        // Zeroing vertical speed on floor or ceiling contact stops gravity from building up while
        // grounded; a jump added below still applies this frame.
        if (controller.collisions.above || controller.collisions.below)
        {
            velocity.y = 0;
        }
        
        if (Input.GetKeyDown(KeyCode.Space)) {
            if (controller.collisions.below || wallSliding)
            {
                velocity.y += jumpVelocity;
                if (wallSliding)
                {
                    velocity.x = 0;
                    // A wall jump replaces horizontal speed with a push opposite faceDir. For
                    // example, faceDir 1 and wallSlideVelocity 5 give velocity.x -5.
                    velocity.x += -wallSlideVelocity*controller.collisions.faceDir;
                }
            }
		}

		velocity.y += gravity * Time.deltaTime;

		controller.Move(velocity, input, false);
		
	}

    private void PlayerTransformation()
	{
		if (Input.GetKeyDown(KeyCode.Alpha1))
			SetActorAnimal(AnimalType.Penguin);

		if (Input.GetKeyDown(KeyCode.Alpha2))
			SetActorAnimal(AnimalType.Wolf);

		if (Input.GetKeyDown(KeyCode.Alpha3))
            SetActorAnimal(AnimalType.Squirrel);

		if (Input.GetKeyDown(KeyCode.Alpha4))
            SetActorAnimal(AnimalType.Cheetah);

		if (Input.GetKeyDown(KeyCode.Alpha5))
            SetActorAnimal(AnimalType.Turtle);

		if (Input.GetKeyDown(KeyCode.Alpha6))
            SetActorAnimal(AnimalType.Bear);

		if (Input.GetKeyDown(KeyCode.Alpha7))
            SetActorAnimal(AnimalType.Chameleon);
	}

    private void BasicAttackBehavior()
	{
        if (animalType == AnimalType.Null)
            return;

        // The timer is not decremented on the frame an attack fires, and it keeps falling below
        // zero while no attack is made.
        if (attackCooldownTimer <= 0f && PlayerInput.MouseLeft())
        {
            BasicAttackActivation();
            return;
        }

        attackCooldownTimer -= Tools.Delta.Time();
	}

    private void AnimalAbilityBehavior()
	{
        // Q does nothing until the charge reaches the animal's requirement, and using the ability
        // resets it to zero.
        if (abilityCharge < AnimalSkill.GetAnimalSkillCharge(animalType))
            return;
        
        if (Input.GetKeyDown(KeyCode.Q))
        {
            AnimalSkill.GetAnimalSkill(animalType)?.Invoke(this);
            abilityCharge = 0f;
        }
	}



    private void DebugSpawner()
	{
        if (Input.GetKeyDown(KeyCode.E) && animalType != AnimalType.Null)
            CreateDebugEnemy(animalType);
	}

    private GameObject CreateDebugEnemy(AnimalType animalType)
	{
        GameObject debugEnemy = new GameObject();

        debugEnemy.AddComponent<Spine.Unity.SkeletonAnimation>();
        debugEnemy.AddComponent<BoxCollider2D>();

        debugEnemy.AddComponent<Controller2D>();
        // The spawned enemy collides against the same layers as the player.
        debugEnemy.GetComponent<Controller2D>().collisionMask = this.controller.collisionMask;

        debugEnemy.tag = "Enemy";
        debugEnemy.layer = (int)Layer.Actor;

        debugEnemy.AddComponent<EnemyBehavior>();

        debugEnemy.transform.position = transform.position;
        debugEnemy.name = animalType.ToString();


        debugEnemy.GetComponent<EnemyBehavior>().SetActorAnimal(animalType);

        return debugEnemy;
	}
}
