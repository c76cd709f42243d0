/*
 * Removes its own game object at start when the options turn hints off.
 */
using UnityEngine;

public class Hints : MonoBehaviour
{
    void Start()
    {
        if(!Options.ShowHints)
        {
            Destroy(gameObject);
        }
    }

    void Update()
    {
    }
}
