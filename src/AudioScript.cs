/*
 * Loads animal voice clips and a few sound effects from Resources and plays them through one
 * AudioSource that this component adds to its object. Start fills AnimalSounds with eight blocks
 * of seven clips, block i named after Antype(i) and slot k after Atype(k), and fills soundEffects
 * with three clips. playPlayerSound turns AnimalType_Player and a sound number into an index in
 * that array, and playEffect plays an effect by number. Both play methods use AS and the arrays
 * set in Start, so they need Start to have run first.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour
{

    public AudioClip[] soundEffects;
    public AudioClip[] AnimalSounds;

    public AudioSource AS;
    public string[] animals = {"Penguin", "Wolf", "Squirrel", "Cheetah", "Kangaroo", "Turtle", "Bear", "Chameleon"};
    public int AnimalType_Player;

    void Start()
    {

        // 56 slots for 8 animals times 7 sounds; assigning here replaces whatever arrays were set
        // before Start.
        AnimalSounds = new AudioClip[56];
        soundEffects = new AudioClip[3];

        // AS is always the AudioSource added here, replacing any value set before Start, and every
        // sound shares it.
        AS = gameObject.AddComponent<AudioSource>(); // Add an audio component

        // counter runs as i*7 + k: Antype(4) is Bear and Atype(3) is _Talk, so Sounds/Bear_Talk
        // lands at 4*7 + 3 = 31.
        int counter = 0;
        string s = "";
        // The outer loop walks animals in Antype order, the inner loop the seven sound slots in
        // Atype order.
        for(int i = 0;i <8;i++){
          for(int k = 0;k<7;k++){
            s = "Sounds/" + Antype(i) + Atype(k);
            // Resources.Load returns null when no clip exists at that path, leaving that slot
            // empty.
            AnimalSounds[counter] = Resources.Load<AudioClip>(s);
              counter += 1;
          }
        }

        soundEffects[0] = Resources.Load<AudioClip>("SoundEffects/Bubbles");
        soundEffects[1] = Resources.Load<AudioClip>("SoundEffects/Bubbles2");
        soundEffects[2] = Resources.Load<AudioClip>("SoundEffects/Poof");


    }

    /// <summary>
    /// Slot order within each block, so sound number x in playPlayerSound means 0 death, 1 hit, 2
    /// second hit, 3 talk, 4 transform, 5 ultimate, 6 attack. Any other value yields a single
    /// space.
    /// </summary>
    string Atype(int x){  // The items in the folders are a little out of order so this makes a switch to match it up

      string y = " ";

      switch (x)
      {
        case 0:
          y = "_Death"; break;
        case 1:
          y = "_Hit"; break;
        case 2:
          y = "_Hit2"; break;
        case 3:
          y = "_Talk"; break;
        case 4:
          y = "_Transform"; break;
        case 5:
          y = "_Ultimate"; break;
        case 6:
          y = "_Attack"; break;
      }

      return y;
    }
    /// <summary>
    /// Block order in AnimalSounds: block i starts at i*7, so Bear starts at 28, Turtle at 35,
    /// Kangaroo at 42 and Chameleon at 49.
    /// </summary>
    string Antype(int x){ // And this one too

      string y = " ";

      switch (x)
      {
        case 0:
          y = "Penguin"; break;
        case 1:
          y = "Wolf"; break;
        case 2:
          y = "Squirrel"; break;
        case 3:
          y = "Cheetah"; break;
        case 4:
          y = "Bear"; break;
        case 5:
          y = "Turtle"; break;
        case 6:
          y = "Kangaroo"; break;
        case 7:
          y = "Chameleon"; break;
      }

      return y;
   }




    /// <summary>
    /// AnimalType_Player is 1-based and follows animals. Type n and sound x play
    /// AnimalSounds[(n-1)*7 + x], the block loaded for Antype(n-1), except Kangaroo (5) and Bear
    /// (7), whose blocks Antype loads in swapped places. Types outside 1 to 8, or x outside 0 to
    /// 6, play nothing.
    /// </summary>
    public void playPlayerSound(int x)
    {
        // Every sound starts from full volume and normal pitch; only the attack sound varies them.
        AS.volume = 1;
        AS.pitch = 1;

        // The outer switch picks the animal's block start and the inner one adds x; each inner
        // case 6 is the attack sound with random volume and pitch.
        switch(AnimalType_Player)
        {
          // Penguin is block 0, so x maps straight to index x.
          case 1: // Penguin
            switch(x){
              case 0:
                AS.PlayOneShot(AnimalSounds[0]);
                break;
              case 1:
                AS.PlayOneShot(AnimalSounds[1]);
                break;
              case 2:
                AS.PlayOneShot(AnimalSounds[2]);
                break;
              case 3:
                AS.PlayOneShot(AnimalSounds[3]);
                break;
              case 4:
                AS.PlayOneShot(AnimalSounds[4]);
                break;
              case 5:
                AS.PlayOneShot(AnimalSounds[5]);
                break;
              case 6:
                // Volume and pitch are set on the shared source, for this sound only.
                AS.volume = Random.Range(0.1f,0.5f);
                AS.pitch = Random.Range(0.5f,1.5f);
                AS.PlayOneShot(AnimalSounds[6]);
                break;
            }
            break;
          // Wolf is block 1, indices 7 to 13.
          case 2: // Wolf
            switch(x){
              case 0:
                AS.PlayOneShot(AnimalSounds[7]);
                break;
              case 1:
                AS.PlayOneShot(AnimalSounds[8]);
                break;
              case 2:
                AS.PlayOneShot(AnimalSounds[9]);
                break;
              case 3:
                AS.PlayOneShot(AnimalSounds[10]);
                break;
              case 4:
                AS.PlayOneShot(AnimalSounds[11]);
                break;
              case 5:
                AS.PlayOneShot(AnimalSounds[12]);
                break;
              case 6:
                // Random.Range with floats can return either end, so attack volume runs from 0.1
                // to 0.5 and pitch from 0.5 to 1.5 inclusive.
                AS.volume = Random.Range(0.1f,0.5f);
                AS.pitch = Random.Range(0.5f,1.5f);
                AS.PlayOneShot(AnimalSounds[13]);
                break;
            }
            break;
          // Squirrel is block 2, indices 14 to 20.
          case 3:// Squirrel
            switch(x){
              case 0:
                AS.PlayOneShot(AnimalSounds[14]);
                break;
              case 1:
                AS.PlayOneShot(AnimalSounds[15]);
                break;
              case 2:
                AS.PlayOneShot(AnimalSounds[16]);
                break;
              case 3:
                AS.PlayOneShot(AnimalSounds[17]);
                break;
              case 4:
                AS.PlayOneShot(AnimalSounds[18]);
                break;
              case 5:
                AS.PlayOneShot(AnimalSounds[19]);
                break;
              case 6:
                // Squirrel's attack volume caps at 0.3 rather than 0.5.
                AS.volume = Random.Range(0.1f,0.3f);
                AS.pitch = Random.Range(0.5f,1.5f);
                AS.PlayOneShot(AnimalSounds[20]);
                break;
            }
            break;
          // Cheetah is block 3, indices 21 to 27.
          case 4: // Cheetah
            switch(x){
              case 0:
                AS.PlayOneShot(AnimalSounds[21]);
                break;
              case 1:
                AS.PlayOneShot(AnimalSounds[22]);
                break;
              case 2:
                AS.PlayOneShot(AnimalSounds[23]);
                break;
              case 3:
                AS.PlayOneShot(AnimalSounds[24]);
                break;
              case 4:
                AS.PlayOneShot(AnimalSounds[25]);
                break;
              case 5:
                AS.PlayOneShot(AnimalSounds[26]);
                break;
              case 6:
                AS.volume = Random.Range(0.1f,0.5f);
                AS.pitch = Random.Range(0.5f,1.5f);
                AS.PlayOneShot(AnimalSounds[27]);
                break;
            }
            break;
          // Kangaroo reads block 6, indices 42 to 48, the block Start loaded from Kangaroo files.
          case 5:// Kangaroo
            switch(x){
              case 0:
                AS.PlayOneShot(AnimalSounds[42]);
                break;
              case 1:
                AS.PlayOneShot(AnimalSounds[43]);
                break;
              case 2:
                AS.PlayOneShot(AnimalSounds[44]);
                break;
              case 3:
                AS.PlayOneShot(AnimalSounds[45]);
                break;
              case 4:
                AS.PlayOneShot(AnimalSounds[46]);
                break;
              case 5:
                AS.PlayOneShot(AnimalSounds[47]);
                break;
              case 6:
                AS.volume = Random.Range(0.1f,0.5f);
                AS.pitch = Random.Range(0.5f,1.5f);
                AS.PlayOneShot(AnimalSounds[48]);
                break;
            }
            break;
          // Turtle is block 5 in both orders, indices 35 to 41.
          case 6: // Turtle
            switch(x){
              case 0:
                AS.PlayOneShot(AnimalSounds[35]);
                break;
              case 1:
                AS.PlayOneShot(AnimalSounds[36]);
                break;
              case 2:
                AS.PlayOneShot(AnimalSounds[37]);
                break;
              case 3:
                AS.PlayOneShot(AnimalSounds[38]);
                break;
              case 4:
                AS.PlayOneShot(AnimalSounds[39]);
                break;
              case 5:
                AS.PlayOneShot(AnimalSounds[40]);
                break;
              case 6:
                AS.volume = Random.Range(0.1f,0.5f);
                AS.pitch = Random.Range(0.5f,1.5f);
                AS.PlayOneShot(AnimalSounds[41]);
                break;
            }
            break;
          // Bear reads block 4, indices 28 to 34.
          case 7: // Bear
            switch(x){
              case 0:
                AS.PlayOneShot(AnimalSounds[28]);
                break;
              case 1:
                AS.PlayOneShot(AnimalSounds[29]);
                break;
              case 2:
                AS.PlayOneShot(AnimalSounds[30]);
                break;
              case 3:
                AS.PlayOneShot(AnimalSounds[31]);
                break;
              case 4:
                AS.PlayOneShot(AnimalSounds[32]);
                break;
              case 5:
                AS.PlayOneShot(AnimalSounds[33]);
                break;
              case 6:
                AS.volume = Random.Range(0.1f,0.5f);
                AS.pitch = Random.Range(0.5f,1.5f);
                AS.PlayOneShot(AnimalSounds[34]);
                break;
            }
            break;
          // Chameleon is the last block, 49 to 55, ending at the array's final slot.
          case 8: // Chameleon
            switch(x){
              case 0:
                AS.PlayOneShot(AnimalSounds[49]);
                break;
              case 1:
                AS.PlayOneShot(AnimalSounds[50]);
                break;
              case 2:
                AS.PlayOneShot(AnimalSounds[51]);
                break;
              case 3:
                AS.PlayOneShot(AnimalSounds[52]);
                break;
              case 4:
                AS.PlayOneShot(AnimalSounds[53]);
                break;
              case 5:
                AS.PlayOneShot(AnimalSounds[54]);
                break;
              case 6:
                AS.volume = Random.Range(0.1f,0.5f);
                AS.pitch = Random.Range(0.5f,1.5f);
                AS.PlayOneShot(AnimalSounds[55]);
                break;
            }
            break;
        }
    }

    public void playEffect(int x)
    {
      // Resetting to full volume and normal pitch keeps a previous attack sound's random settings
      // from carrying into the effect.
      AS.volume = 1;
      AS.pitch = 1;
      // 0 plays Bubbles, 1 Bubbles2 and 2 Poof, in the order Start loaded them; any other number
      // plays nothing.
      switch(x){
        case 0:
          AS.PlayOneShot(soundEffects[x]);
          break;
        case 1:
          AS.PlayOneShot(soundEffects[x]);
          break;
        case 2:
          AS.PlayOneShot(soundEffects[x]);
          break;
      }
    }

}
