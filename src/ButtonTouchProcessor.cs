using UnityEngine;
using System.Collections.Generic;

/* Processador de input do botão */
public class ButtonTouchProcessor : TouchProcessor
{
    Dictionary<int, GameObject> touches = new Dictionary<int, GameObject>();
    private string layerName = "Button";

    public override bool ProcessTouch(int fingerId, Vector2 position, Vector2 deltaPosition, TouchPhase phase)
    {
        Ray ray = Camera.main.ScreenPointToRay(position);
        RaycastHit hit;
        // Raycast only hits colliders on the Button layer.
        int layer = 1 << LayerMask.NameToLayer(layerName);

        /* se não pegou objeto */
        if(!Physics.Raycast(ray, out hit, float.MaxValue, layer))
        {
            /* dedo estava em um objeto mas saiu do collider */
            if(touches.ContainsKey(fingerId) && touches[fingerId] != null)
            {
                touches[fingerId].SendMessage("OnTouchExit", SendMessageOptions.DontRequireReceiver);
                touches.Remove(fingerId);
            }

            return false;
        }

        GameObject menuButton = hit.collider.gameObject;

        switch(phase)
        {
            /* dedo tocou na tela */
            case TouchPhase.Began:
                TouchEnter(fingerId, menuButton);

                /* executa OnTap no objeto em que foi tocado */
                touches[fingerId].SendMessage("OnTap", SendMessageOptions.DontRequireReceiver);
            break;
            /* dedo parado */
            case TouchPhase.Stationary:
            /* dedo movendo */
            case TouchPhase.Moved:
                /* dedo estava em um objeto, mas passou para outro */
                if(touches.ContainsKey(fingerId) && menuButton != touches[fingerId])
                {
                    touches[fingerId].SendMessage("OnTouchExit", SendMessageOptions.DontRequireReceiver);
                    TouchEnter(fingerId, menuButton);
                }
                /* dedo está em objeto mas não estava antes */
                if(!touches.ContainsKey(fingerId))
                {
                    TouchEnter(fingerId, menuButton);
                }
            break;
            /* dedo levantado */
            case TouchPhase.Ended:
            /* touch cancelada pelo sistema */
            case TouchPhase.Canceled:
                if(touches.ContainsKey(fingerId))
                {
                    touches[fingerId].SendMessage("OnTouchExit", SendMessageOptions.DontRequireReceiver);
                    touches.Remove(fingerId);
                }
            break;
        }

        // Always reports the touch as not consumed, so other processors still see it.
        return false;
    }

    private void TouchEnter(int fingerId, GameObject menuButton)
    {
        // Re-entering replaces the tracked button, so each finger tracks at most one button.
        if(touches.ContainsKey(fingerId))
        {
            touches[fingerId] = menuButton;
        }
        else
        {
            touches.Add(fingerId, menuButton);
        }

        touches[fingerId].SendMessage("OnTouchEnter", SendMessageOptions.DontRequireReceiver);
    }
}
