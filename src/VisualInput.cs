/*
 * Shows a growing marker under the first touch. When a touch starts, it turns on lightCanvas,
 * drops a copy of the marker into lightCanvasTransform and places the original at the touch. While
 * the finger moves, the original grows toward full size; on release the canvas and the original
 * are hidden and the copy is destroyed.
 */
using UnityEngine;

public class VisualInput : MonoBehaviour {

    RectTransform visualTouchTransform;
    public GameObject visualTouch;
    public GameObject cloneVisualTouch;
    Vector2 touchPos;
    public GameObject lightCanvas;
    public Transform lightCanvasTransform;


    void Start()
    {
        visualTouchTransform = visualTouch.GetComponent<RectTransform>();
    }
    
	void Update () {
		if(Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            touchPos = touch.position;
            if(touch.phase == TouchPhase.Began)
            {
                lightCanvas.SetActive(true);
                visualTouch.SetActive(true);
                cloneVisualTouch = Instantiate(visualTouch);
                cloneVisualTouch.transform.SetParent(lightCanvasTransform, false);
                visualTouchTransform.position = touchPos;
                // The scale starts from the 0 left by the last release, so each touch opens at 0.4
                // and reaches the cap of 1 after 60 move frames.
                visualTouchTransform.localScale += new Vector3(0.4f, 0.4f, 1f);
            }
            else if(touch.phase == TouchPhase.Moved)
            {
                visualTouchTransform.position = touchPos;
                visualTouchTransform.localScale += new Vector3(0.01f, 0.01f, 1f);
                if (visualTouchTransform.localScale.x >= 1f)
                {
                    visualTouchTransform.localScale = new Vector3(1f, 1f, 1f);
                }
            }
            else if (touch.phase == TouchPhase.Ended)
            {
                // The original is deactivated here until the next touch begins; the clone goes.
                visualTouch.SetActive(false);
                lightCanvas.SetActive(false);
                Destroy(cloneVisualTouch);
                visualTouchTransform.localScale = new Vector3(0f, 0f, 1f);

            }
        }
	}
}
