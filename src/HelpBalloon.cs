/*
 * Holds a text area object and a text set in the inspector; its Start and Update do nothing.
 */
using UnityEngine;

public class HelpBalloon : MonoBehaviour
{
    public GameObject textArea;
    public string text;

    void Start()
    {
    }

    void Update()
    {
    }
}
