/*
 * Starts the named background clip once when the object starts, looping by default.
 */
using UnityEngine;

public class BGSBehaviour : MonoBehaviour {
	
    public string clipName = "menu";
    public bool loop = true;
	
	void Start () {
        AudioManager.PlayBGS(clipName,loop);
	}
	
	void Update () {
	
	}
}
