using UnityEngine;

/// <summary>
/// Asks the parent scMgr for the next scene when the player is within 1.5 units or collides with
/// this object.
/// </summary>
public class checkDoor : MonoBehaviour
{
    scMgr sm;
    GameObject player;
    void Start()
    {
        // Needs an scMgr on the parent and a Player-tagged object when Start runs.
        sm = transform.parent.GetComponent<scMgr>();
        player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        findPlayer();
    }

    void findPlayer () {
        Vector2 c = new Vector2 (this.transform.position.x,this.transform.position.y);
        Vector2 p = new Vector2 (player.transform.position.x,player.transform.position.y);

        // Fires once: the door stops checking, so only one coroutine loads the next scene.
        if (Vector2.Distance(c,p)<1.5f){
            sm.NextScene();
            enabled = false;
        }
    }
     void OnCollisionEnter2D(Collision2D collision) {
        if(collision.gameObject.tag == "Player"){
            sm.NextScene();
        }
        Debug.Log("help");
    }
}
