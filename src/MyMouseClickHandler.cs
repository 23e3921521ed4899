/*
 * Turns pointer events on this UI element into UnityEvents that pass its transform. Middle and
 * right clicks are forwarded at once. A left press starts a timer in Update that fires longPress
 * once after LONG_PRESS_DURATION, and the click that ends that press is then not reported as a
 * left click. The flags are reset on every pointer down.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

[System.Serializable]
public class MyTransformEvent : UnityEngine.Events.UnityEvent<Transform> { }

public class MyMouseClickHandler : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
{
    public MyTransformEvent leftClick;
    public MyTransformEvent middleClick;
    public MyTransformEvent rightClick;
    public MyTransformEvent longPress;

    public const float LONG_PRESS_DURATION = 0.5f;

    private float leftPressedTime;
    private bool bLeftPressed;
    private bool bLongPressTriggered;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            if (!bLongPressTriggered)
            {
                leftClick.Invoke(this.transform);
            }
        }

        // Middle button
        else if (eventData.button == PointerEventData.InputButton.Middle)
        {
            middleClick.Invoke(this.transform);
        }

        // Right button
        else if (eventData.button == PointerEventData.InputButton.Right)
        {
            rightClick.Invoke(this.transform);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        leftPressedTime = 0.0f;
        // Any button's down clears the left state, so pressing a second button during a left hold
        // stops the long-press timer.
        bLeftPressed = false;
        bLongPressTriggered = false;
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            bLeftPressed = true;
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            bLeftPressed = false;
        }
    }

    private void Update()
    {
        // Handle long press
        if (bLeftPressed)
        {
            leftPressedTime += Time.deltaTime;
            // At 60 fps, about 30 frames of holding reach 0.5 s. The flag limits longPress to one
            // call per press.
            if (leftPressedTime >= LONG_PRESS_DURATION && bLongPressTriggered == false)
            {
                bLongPressTriggered = true;
                longPress.Invoke(this.transform);
            }
        }
    }
}
