/*
 * Turns mouse or single-touch drags into one-frame swipe and tap flags that other scripts read
 * through the properties. A press records the start point, and each frame measures the offset from
 * it. Once the offset passes 100 pixels, the dominant axis picks one direction and Reset ends the
 * drag, so a gesture yields at most one swipe.
 */
using UnityEngine;

public class Swipe : MonoBehaviour
{

    private bool tap, swipeLeft, swipeRight, swipeUp, swipeDown;

    private bool isDragging = false;
    private Vector2 startTouch, swipeDelta;
    public float referenceY;
    public float referenceX;

    public Vector2 SwipeDelta { get { return swipeDelta; } }
    public bool SwipeLeft { get { return swipeLeft; } }
    public bool SwipeRight { get { return swipeRight; } }
    public bool SwipeUp { get { return swipeUp; } }
    public bool SwipeDown { get { return swipeDown; } }
    public bool Tap { get { return tap; } }

    // Update is called once per frame
    void Update()
    {
        // The flags last one frame only, so readers must poll them in the frame they are set.
        tap = swipeLeft = swipeRight = swipeUp = swipeDown = false;

        if (Input.GetMouseButtonDown(0))
        {
            tap = true;
            isDragging = true;
            startTouch = Input.mousePosition;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            isDragging = false;
            Reset();
        }

        // Touch is checked after the mouse, so when both report a press in the same frame, the
        // touch start point wins.
        if (Input.touches.Length > 0)
        {
            if (Input.touches[0].phase == TouchPhase.Began)
            {
                tap = true;
                isDragging = true;
                startTouch = Input.touches[0].position;
            }
            else if (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled)
            {
                isDragging = false;
                Reset();
            }
        }
        swipeDelta = Vector2.zero;
        if (isDragging)
        {
            if (Input.touches.Length > 0)
            {
                swipeDelta = Input.touches[0].position - startTouch;
            }
            else if (Input.GetMouseButton(0))
            {
                swipeDelta = (Vector2)Input.mousePosition - startTouch;
            }
        }

        if (swipeDelta.magnitude > 100)
        {
            float x = swipeDelta.x;
            float y = swipeDelta.y;

            // Ties go vertical. For example, (-150, 40) has a length of about 155, |x| is larger
            // and x is negative, so swipeLeft is set.
            if (Mathf.Abs(x) > Mathf.Abs(y))
            {
                if (x < 0)
                {
                    swipeLeft = true;
                }
                else { swipeRight = true; }
            }

            else
            {
                if (y < 0) { swipeDown = true; } else { swipeUp = true; }
                
            }
            Reset();
        }
    }
    private void Reset()
    {
        startTouch = swipeDelta = Vector2.zero;
        isDragging = false;

    }
}
