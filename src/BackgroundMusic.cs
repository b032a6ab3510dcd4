/*
 * Crossfades between this object's own audio source and the source on gl. Pressing F toggles
 * switchTrack, and while it is set, each frame shifts volume from one source to the other. When
 * the fading source reaches zero, the fade stops and Track1On flips, so the next fade runs the
 * other way. Pressing F again mid-fade pauses it.
 */
using UnityEngine;

public class BackgroundMusic : MonoBehaviour
{
    public GameObject gl;

    public AudioSource ASml, ASgl;
    public AudioClip Main1, Main2, Fl1, Fl2, Sad;
    public float maxVol = 0.7f;

    public bool switchTrack, Track1On;

    void Start()
    {
        Track1On = true;
        ASml = GetComponent<AudioSource>();
        ASgl = gl.GetComponent<AudioSource>();
        ASml.volume = maxVol;
        ASgl.volume = 0f;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F))
        {
            switchTrack = !switchTrack;
        }
        if (switchTrack)
        {
            switchingTrack(Track1On);
        }
    }

    void switchingTrack(bool i)
    {
        if (i)
        {
            if (ASml.volume > 0)
            {
                // The fade runs at 0.1 per second, so fading out from maxVol 0.7 takes about seven
                // seconds.
                ASgl.volume += 0.1f * Time.deltaTime;
                ASml.volume -= 0.1f * Time.deltaTime;
            }
            else
            {
                switchTrack = false;
                Track1On = false;
            }            
        }
        else
        {
            if (ASgl.volume > 0)
            {
                ASgl.volume -= 0.1f * Time.deltaTime;
                ASml.volume += 0.1f * Time.deltaTime;
            }
            else
            {
                switchTrack = false;
                Track1On = true;
            }         
        }      
    }

}
