/*
 * Swaps the sprite to ButtonActive while the object is held down and back to ButtonDefault on
 * release.
 */
using UnityEngine;

public class ButtonStartClickTransition : MonoBehaviour
{
    public Sprite ButtonDefault;
    public Sprite ButtonActive;

    private void OnMouseDown()
    {
        
        GetComponent<SpriteRenderer>().sprite = ButtonActive;

    }
    private void OnMouseUp()
    {
        GetComponent<SpriteRenderer>().sprite = ButtonDefault;
    }

}
