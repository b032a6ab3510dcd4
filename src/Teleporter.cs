/*
 * Moves the Player-tagged object to the second door once it comes within 1.5 units of the first
 * door, measuring x and y only.
 */
using UnityEngine;

public class Teleporter : MonoBehaviour
{

    public GameObject player;
    public GameObject obdoor1;
    public GameObject obdoor2;
    public bool tele;
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        tele = false;
    }

    void Update()
    {
        if(tele == false){
            findPlayer();
        }
        
    }

    void findPlayer () {
        
     Vector2 l = new Vector2 (obdoor1.transform.position.x,obdoor1.transform.position.y);
        Vector2 p = new Vector2 (player.transform.position.x,player.transform.position.y);
        if (Vector2.Distance(l,p)<1.5f){
            teleport(obdoor2);
      }
    }
    void teleport(GameObject d){
        player.transform.position = d.transform.position;
        // Setting tele stops all further distance checks, so the teleport happens only once per
        // scene load.
        tele = true;
    }
}
