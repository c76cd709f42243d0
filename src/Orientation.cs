/*
 * Quits the application on the frame the Escape key goes down.
 */
using UnityEngine;

public class Orientation : MonoBehaviour
{
    void Awake()
    {
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();
    }
}
