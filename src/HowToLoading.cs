/*
 * Loads the HowTo scene half a second after this object starts, using a coroutine for the delay.
 */
using UnityEngine;
using System.Collections;

public class HowToLoading : MonoBehaviour {
    AdManager admanager;

    // Use this for initialization
    void Start () {
        StartCoroutine (LoadLevelParts());
    }

    IEnumerator LoadLevelParts(){
        // WaitForSeconds uses scaled game time, so a zero time scale stalls the load.
        yield return new WaitForSeconds (0.5f);
        Application.LoadLevel ("HowTo");
        
    }
}
