/*
 * Yes or No button on the exit alert: both hide the alert, and Yes also quits the application.
 */
using UnityEngine;

public class ExitButtonConfirmation : MonoBehaviour
{
    public ButtonType type;
    public GameObject alert;

    void Start()
    {
        TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
    }

    private void OnTap()
    {
        alert.gameObject.SetActiveRecursively(false);
        if (type == ButtonType.Yes)
        {
            Application.Quit();
        }
    }

    public enum ButtonType { Yes, No };
}
