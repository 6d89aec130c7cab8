/*
 * Loads the saved scores and, based on this GameObject's name, shows the best score ("score") or
 * the last score ("losescore") in its Text; any other name leaves the text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetScore : MonoBehaviour
{
    private readonly SaveAndLoadData SALD = new SaveAndLoadData();
    private void Start()
    {
        SALD.LoadData();
        switch (name)
        {
            case "score":
                GetComponent<Text>().text = SALD.ObjectData.MaxScore.ToString();
                break;
            case "losescore":
                GetComponent<Text>().text = SALD.ObjectData.LastScore.ToString();
                break;


        }

    }


}
