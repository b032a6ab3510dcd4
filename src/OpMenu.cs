using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class OpMenu : MonoBehaviour
{
    public float Vol;
    public bool Soundbool;
    public AudioSource Aus;
    public Slider volsi;
    // Start is called before the first frame update
    void Start()
    {
        Soundbool = true;
        // 0.7 matches BackgroundMusic's default maxVol.
        volsi.value = 0.7f;
    }

    // Update is called once per frame
    void Update()
    {
       // While sound is on, the slider overwrites the volume every frame, including the value that
       // Sound() set from Vol.
       if(Soundbool){
           Aus.volume = volsi.value;
       }
    }

    public void Sound(){
        Soundbool =!Soundbool;

        if(Soundbool){
            Aus.volume = Vol;
        }
        else{
            Aus.volume = 0;
        }
    }
}
