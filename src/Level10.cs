/*
 * Slides an image downward after a swipe, then greys out three menu buttons and enables the level
 * button once. The position cached in Start is changed and written back each frame, so the field
 * and the RectTransform stay in step.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level10 : MonoBehaviour {
    private bool swiping;
    public Swipe swipeControls;
    public Image whiteAndBlack;
    Vector3 whiteAndBlackPosition;
    public Button buttonLevel10;
    public int interact = 0;

    public Button musicButton, hintButton, creditsButton;

    // Use this for initialization
    public void Start () {
        whiteAndBlackPosition = whiteAndBlack.GetComponent<RectTransform>().anchoredPosition;
    }

    // Update is called once per frame
    void Update () {
        if (swipeControls.SwipeDown) {
            swiping = true; }
        // Moves 5 units per frame while y is at least 0, so it overshoots: from y = 10 it goes to
        // 5, to 0, then to -5 before stopping.
        if ((swiping == true) && (whiteAndBlackPosition.y >= 0f)) {
            whiteAndBlackPosition += new Vector3(0, -5, 0);
            whiteAndBlack.GetComponent<RectTransform>().anchoredPosition = whiteAndBlackPosition; }
        else if (whiteAndBlackPosition.y <= 0f) {
            swiping = false;
            musicButton.interactable = false;
            hintButton.interactable = false;
            creditsButton.interactable = false;
            if ((buttonLevel10.interactable == false) && (interact == 0)) {
                interact = 1; }
            if (interact == 1) {
                buttonLevel10.interactable = true;
                interact = 2; }
            else if (interact == 2) {
                return; } } } }
