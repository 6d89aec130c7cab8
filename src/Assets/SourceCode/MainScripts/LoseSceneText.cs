/*
 * Sets the lose scene's heading and score colours from the saved last score. A last score equal to
 * ActionEngine.maxlevel means every level was cleared, so it shows the win message in WinColor;
 * otherwise it shows "Your score" in DefaultColor.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoseSceneText : MonoBehaviour
{
    private readonly Library Library = new Library();
    private readonly SaveAndLoadData SALD = new SaveAndLoadData();
    // Use this for initialization
    void Start()
    {
        // Looks the objects up by name, so the scene must contain objects named Text and
        // losescore.
        var text = GameObject.Find("Text");
        var textScore = GameObject.Find("losescore");

        SALD.LoadData();

        if (SALD.ObjectData.LastScore != ActionEngine.maxlevel)
        {


            text.GetComponent<Text>().text = "Your score";
            text.GetComponent<Text>().color = Library.DefaultColor;
            textScore.GetComponent<Text>().color = Library.DefaultColor;

        }
        else
        {
            text.GetComponent<Text>().text = "Your mind is amazing :O";
            text.GetComponent<Text>().color = Library.WinColor;
            textScore.GetComponent<Text>().color = Library.WinColor;
        }

    }



}
