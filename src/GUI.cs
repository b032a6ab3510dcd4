using UnityEngine;
using UnityEngine.UI;
using Tools.Actor;
using Tools.Animals;

/// <summary>
/// Sets the health and ability bar fills every frame. Image clamps fillAmount to 0..1.
/// </summary>
internal class GUI : MonoBehaviour
{
    public GameObject playerObject;
    internal ActorBehavior playerBehavior;
    public GameObject healthbar; 
    public GameObject abilityBar; 
    public GameObject eggUI;


	// Start is called before the first frame update
	void Start()
    {
        // playerObject must carry an ActorBehavior, otherwise every Update throws.
        playerBehavior = playerObject.GetComponent<ActorBehavior>();
    }

    // Update is called once per frame
    void Update()
    {
        //health
        healthbar.GetComponent<Image>().fillAmount = ((playerBehavior.GetActorData(DataVar.Health)/playerBehavior.GetActorDataMax(DataVar.Health)));

        
        //ability
        abilityBar.GetComponent<Image>().fillAmount = ((playerBehavior.abilityCharge / AnimalSkill.GetAnimalSkillCharge(playerBehavior.animalType)) );


    }
}
