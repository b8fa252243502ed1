using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Lets touches pass through the fade overlay while it is fully transparent and blocks them while
/// any alpha remains.
/// </summary>
public class Transaction : MonoBehaviour {
    public Color colour;
    private Image transaction;

    // Use this for initialization
    void Start () {
        transaction = GetComponent<Image>();

    }
	
	// Update is called once per frame
	void Update () {
        colour = GetComponent<Image>().color;
        // This is an exact comparison, so the fade must reach alpha 0 exactly before input is let
        // through again.
        if (colour.a == 0)
        {
            transaction.raycastTarget = false;
        }
        else if (colour.a > 0)
        {
            transaction.raycastTarget = true;
        }
    }
}
