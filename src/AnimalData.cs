/*
 * Holds a static table of base stats per animal, filled once when the game loads through the
 * RuntimeInitializeOnLoadMethod hook. Each DataVar row is an eight-column array in the order of
 * CreateAnimalDataArray's parameters. SetActorAnimal copies one column into an actor's current and
 * maximum values.
 */
using System.Collections.Generic;
using UnityEngine;
using Tools.Actor;
using Tools.Animals;


public static class AnimalData
{
    /* Data should be accessed by Animal type where:
        Animals[i] = Penguin, Wolf, Squirrel, Cheetah, Kangaroo, Turtle, Bear, Chameleon.
        if(SomeAnimal == Animals.Wolf)
        {
            Wolf values now become current values
        }
    so on and so forth.
     */
    public static Dictionary<DataVar, float[]> AnimalValues = new Dictionary<DataVar, float[]>();

	[RuntimeInitializeOnLoadMethod]
    static void InitializeData()
    {
        CreateAnimalData();
    }

    /// <summary>
    /// The parameter order sets the column order, so every row lines up by animal.
    /// </summary>
    static float[] CreateAnimalDataArray(float penguin, float wolf, float squirrel, float cheetah, float kangaroo, float turtle, float bear, float chameleon)
    {
        float[] returnArray = { penguin, wolf, squirrel, cheetah, kangaroo, turtle, bear, chameleon };
        return returnArray;
    }

    static void CreateAnimalData()
    {
        // Dictionary.Add throws on a repeated key, so this fill must run only once. Column 6 here
        // gives the bear 150 health.
        AnimalValues.Add(DataVar.Health, CreateAnimalDataArray(50, 75, 40, 50, 90, 100, 150, 60));
        AnimalValues.Add(DataVar.MoveSpeed, CreateAnimalDataArray(2, 3, 4, 5, 3, 1, 2, 2));
        AnimalValues.Add(DataVar.JumpHeight, CreateAnimalDataArray(2, 3, 4, 2, 5, 1, 2, 2));        
        AnimalValues.Add(DataVar.Strength, CreateAnimalDataArray(2, 4, 3, 5, 3, 2.5f, 10, 3));        
        AnimalValues.Add(DataVar.AttackSpeed, CreateAnimalDataArray(4, 3, 1.25f, 2.5f, 2, 0.75f, 1, 1.5f));        
        AnimalValues.Add(DataVar.AttackRange, CreateAnimalDataArray(0.2f, 0.4f, 0.15f, 0.25f, 0.35f, 0.1f, 0.4f, 0.2f));        
        AnimalValues.Add(DataVar.AttackRadius, CreateAnimalDataArray(0.25f, 0.25f, 0.2f, 0.25f, 0.35f, 0.2f, 0.4f, 0.2f));        
    }


}
