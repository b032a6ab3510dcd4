/*
 * Spawns enemies at a fixed position. Every spawnInterval it builds a new actor object for a
 * random entry of animalsToSpawn, until totalNumberOfSpawns is used up. Each enemy copies the
 * player's collision mask and gets the Enemy tag and the Actor layer.
 */
using UnityEngine;
using Spine.Unity;
using Tools;
using Tools.Actor;
using Tools.Animals;
using Tools.Draw;
using Tools.Identity;

/*In charge of spawning enemies.*/

class EnemySpawner : MonoBehaviour
{
    public AnimalType[] animalsToSpawn;
    public float spawnInterval;
    float spawnTimer;
    public int totalNumberOfSpawns;

    public GameObject player;
    public Vector2 spawnPosition;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (totalNumberOfSpawns > 0)
        {
            // The timer must drop below zero to spawn, so starting from 0 the first enemy appears
            // on the second frame.
            if (spawnTimer >= 0)
            {
                spawnTimer -= Delta.Time();
            }
            else
            {
                spawnTimer = spawnInterval;
                totalNumberOfSpawns--;
                // The integer Range excludes its upper bound, so any index of a non-empty array
                // can be picked.
                int spawnRandom = Random.Range(0, animalsToSpawn.Length);
                CreateDebugEnemy(animalsToSpawn[spawnRandom]);
            }
        }
    }

    GameObject CreateDebugEnemy(AnimalType animalType)
    {
        GameObject newGameObject;
        newGameObject = new GameObject();
        newGameObject.AddComponent<SkeletonAnimation>();
        newGameObject.AddComponent<BoxCollider2D>();
        newGameObject.AddComponent<Controller2D>();
        newGameObject.GetComponent<Controller2D>().collisionMask = player.GetComponent<Controller2D>().collisionMask;
        newGameObject.tag = "Enemy";
        newGameObject.layer = (int)Layer.Actor;
        newGameObject.AddComponent<EnemyBehavior>();
        newGameObject.transform.position = spawnPosition;

        newGameObject.name = animalType.ToString();
        // Called right after AddComponent, before the new component's Start has run.
        newGameObject.GetComponent<EnemyBehavior>().SetActorAnimal(animalType);

        return newGameObject;
    }
}
