/*
 * Stores the comp choice in Options and moves on to scale selection.
 */
using UnityEngine;

public class PracticeCompButton : MonoBehaviour {

    public bool comp;
    
    void Start ()
    {
        TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}

    private void OnTap()
    {
        Options.Comp = comp;
        Application.LoadLevel("PracticeSelectScale");
    }
}
