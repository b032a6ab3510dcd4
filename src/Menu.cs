/*
 * Runs a main menu whose buttons call these methods to toggle the options canvas with a flip
 * sound, show the note canvas, load scene index 1, quit, or step through screen resolutions. Start
 * hides both extra canvases.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
    public Canvas Menu1, Opmenu, Note;
    public AudioSource eff;
    public AudioSource main;
    public AudioClip flip;
    public Image op;
    public Image pl;
    public bool OpBool,note;

    // Start is called before the first frame update
    void Start()
    {
        Note.gameObject.SetActive(false);
       
        Opmenu.gameObject.SetActive(false);
        OpBool = false;
    }

    // Update is called once per frame
    void Update()
    {
      
    }
    public void OpenOp(){
        OpBool =!OpBool;
        op.enabled = !op.enabled;
        pl.enabled = !pl.enabled;
        // The flip sound is skipped while the main source's volume is zero.
        if(main.volume != 0){
            eff.PlayOneShot(flip);
        }
        
        if(OpBool){
            Opmenu.gameObject.SetActive(true);
        }
        else{
            Opmenu.gameObject.SetActive(false);
        }
        
    }
    public void Opennote(){
        Note.gameObject.SetActive(true);
    }
    public void PlayGame(){
        SceneManager.LoadScene(1);
    }
    public void ExitGame(){
        Application.Quit();
    }
    public void ChangeRes(){
        Resolution[] resolutions = Screen.resolutions;
        int current = System.Array.FindIndex(resolutions, r => r.width == Screen.width && r.height == Screen.height);
        // FindIndex returns -1 for an unlisted size, so the modulo picks index 0; the last entry
        // also wraps to 0.
        Resolution next = resolutions[(current + 1) % resolutions.Length];
        Screen.SetResolution(next.width, next.height, true);
    }
}
