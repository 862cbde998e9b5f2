/*
 * Holds the shared Gun.isFire flag true while a pointer is pressed on this element, so Gun keeps
 * firing until release.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonUpDownScript : EventTrigger
{



    // Use this for initialization
    void Start()
    {

    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        Gun.isFire = true;
    }

    public override void OnPointerUp(PointerEventData eventData)
    {

        Gun.isFire = false;
    }
}
