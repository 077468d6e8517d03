/*
 * Waits just over one second from scene start, then loads the pre-main-menu scene.
 */
using UnityEngine;

public class splash : MonoBehaviour {

    float timer;
	// Use this for initialization
	void Start () {
	   
	}
	
	// Update is called once per frame
	void Update () {
        timer += Time.deltaTime;
        if(timer > 1f)
        {
            Application.LoadLevel("preMainMenu");
        }
	  
	    
	}
}
