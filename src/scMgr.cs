using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class scMgr : MonoBehaviour
{
    public Animator Ani;
    public string sceneName;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void NextScene(){
        StartCoroutine(NextSceneGo());
    }
    /// <summary>
    /// Waits 1.5 seconds of scaled time after triggering "end". sceneName must be in the build
    /// settings.
    /// </summary>
    IEnumerator NextSceneGo(){
        Ani.SetTrigger("end");
        yield return new WaitForSeconds (1.5f);
        SceneManager.LoadScene(sceneName);
    }
}
