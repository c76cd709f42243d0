/*
 * Button that calls Staff.BackToCompleteInterval on tap or when its key is pressed. It shares the
 * lock and flash logic of the other answer buttons: a tap broadcasts Lock to every child of its
 * parent and is ignored while locked.
 */
using UnityEngine;

public class CompleteBackToIntervalButton : MonoBehaviour
{
    public Staff staff;
    public string key;
    private float punchTime = 1F;
    private Color normalColor;
    private Color punchColor;
    private float punchEndTime;
    private bool punching;
    private bool locked;

    // Use this for initialization
    void Start()
    {
        normalColor = renderer.material.color;
        TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
    }

    // Update is called once per frame
    void Update()
    {
        if (punching)
        {
            float startTime = punchEndTime - punchTime;
            float step = (Time.time - startTime) / punchTime;
            renderer.material.color = Color.Lerp(punchColor, normalColor, step);
            if (Time.time > punchEndTime)
            {
                renderer.material.color = normalColor;
                punching = false;
            }
        }
        if (Input.GetKeyDown(key))
        {
            OnTap();
        }
    }

    private void OnTap()
    {
        // A locked button drops the tap, so a second press before Unlock has no effect.
        if(locked) return;
        transform.parent.BroadcastMessage("Lock");
        staff.BackToCompleteInterval();
    }

    public void Lock()
    {
        locked = true;
    }

    public void Unlock()
    {
        locked = false;
    }

    public void PunchColor(Color color)
    {
        // Each call restarts the fade from this color; Update blends back to the normal color over
        // one second.
        punchColor = color;
        punchEndTime = Time.time + punchTime;
        punching = true;
    }
}
