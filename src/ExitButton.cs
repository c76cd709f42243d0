/*
 * Quit button that shows a confirmation alert and pauses the game by setting the time scale to 0
 * until the next mouse press.
 */
using UnityEngine;

public class ExitButton : MonoBehaviour
{
    public GameObject alert;
    public bool showOnStart;

    private bool wasvisible;
    private bool visible;
    private bool justShown;

    private void Awake()
    {
        gameObject.SetActiveRecursively(false);
        alert.gameObject.SetActiveRecursively(false);
        gameObject.SetActiveRecursively(true);
        alert.gameObject.SetActiveRecursively(false);
    }

    void Start()
    {
        TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
    }

    void Update()
    {
        if (visible != wasvisible)
        {
            wasvisible = visible;
        }
        if (justShown)
        {
            // The frame that shows the alert is skipped, so the same press cannot also close it.
            justShown = false;
            return;
        }
        if (visible && Input.GetMouseButtonDown(0))
        {
            // Only time resumes here; the alert itself is hidden by ExitButtonConfirmation.
            visible = false;
            Time.timeScale = 1;
        }
    }

    private void OnTap()
    {
        alert.gameObject.SetActiveRecursively(true);
        justShown = true;
        Time.timeScale = 0;
        visible = true;
    }
}
