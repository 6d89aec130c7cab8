/*
 * Handles taps on one numbered circle. Pressing shows the Active sprite, and a full click checks
 * the circle's number against ActionEngine.values[indexation]. A match advances indexation,
 * reveals the number and disables the circle, and the last match sets next. A mismatch disables
 * all circles, shows Wrong and sets lose. Each handler acts only while the component is enabled,
 * which ActionEngine toggles between rounds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SampleObjectAction : MonoBehaviour
{

    public Sprite Default;
    public Sprite Active;
    public Sprite Wrong;
    public Sprite Right;
    public GameObject GameObject;
    public Text GameObjectData;
    
    private readonly Color InGameObjectColor = new Color(1, 1, 1, 1f);
    private GameObject ChildGameObject;


    private void Start()
    {
        // Sprites are swapped on the first child of the object in the GameObject field, not on
        // this object's own renderer.
        ChildGameObject = GameObject.transform.GetChild(0).gameObject;
    }
    private void OnMouseDown()
    {
        if (GetComponent<SampleObjectAction>().enabled)
        {
            ChildGameObject.GetComponent<SpriteRenderer>().sprite = Active;
        }

    }
    private void OnMouseUp()
    {
        if (GetComponent<SampleObjectAction>().enabled)
        {
            ChildGameObject.GetComponent<SpriteRenderer>().sprite = Default;
        }
    }
    private void OnMouseUpAsButton()
    {
        if (GetComponent<SampleObjectAction>().enabled)
        {

            // Example: with values {2, 4, 7} and indexation 0, tapping 2 passes, while tapping 4
            // first fails and ends the game.
            if (Convert.ToInt32(GameObjectData.text) == GameObject.Find("Background").GetComponent<ActionEngine>().values[GameObject.Find("Background").GetComponent<ActionEngine>().indexation])
            {

                ChildGameObject.GetComponent<SpriteRenderer>().sprite = Default;
                GameObject.Find("Background").GetComponent<ActionEngine>().indexation++;

                GameObjectData.color = InGameObjectColor;
                // Disabling stops a second tap on the same circle from advancing indexation again.
                GetComponent<SampleObjectAction>().enabled = false;


                //Finisher
                if (GameObject.Find("Background").GetComponent<ActionEngine>().indexation == GameObject.Find("Background").GetComponent<ActionEngine>().values.Length)
                {
                    GameObject.Find("Background").GetComponent<ActionEngine>().next = true;

                }

            }
            else
            {
                // Disabling every circle stops further taps while the loss is handled.
                foreach (var item in GameObject.Find("Background").GetComponent<ActionEngine>().CreatedCircles)
                {
                    item.GetComponent<SampleObjectAction>().enabled = false;
                }

                ChildGameObject.GetComponent<SpriteRenderer>().sprite = Wrong;
                GameObject.Find("Background").GetComponent<ActionEngine>().lose = true;


            }

        }



    }

}
