/*
 * Loads whichever scene name is set on this component when tapped.
 */
using UnityEngine;

public class GoButton : MonoBehaviour {
    
    public string scene;

    void Start ()
    {
        TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}

    private void OnTap()
    {
        Application.LoadLevel(scene);
    }
}
