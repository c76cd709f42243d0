/*
 * Answer button that passes its interval to the Staff when tapped or when its key is pressed, then
 * fades from a flash color back to its own color. A tap locks every sibling under the same parent
 * through a broadcast, so no further answer goes in until Unlock is called.
 */
using UnityEngine;

public class BasicButton : MonoBehaviour
{
    public Staff staff;
    public int interval;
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
            // step runs from 0 to 1 over punchTime; half a second after PunchColor, with punchTime
            // 1, it is 0.5 and the color is halfway back.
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
        if(locked) return;
        transform.parent.BroadcastMessage("Lock");
        staff.InputBasic(interval, this);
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
        punchColor = color;
        punchEndTime = Time.time + punchTime;
        punching = true;
    }
}
