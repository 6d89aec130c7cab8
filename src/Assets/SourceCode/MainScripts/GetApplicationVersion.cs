/*
 * Writes the application's version string into the assigned Text on start.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetApplicationVersion : MonoBehaviour
{
    public Text textField;


    private void Start()
    {
        textField.text = Application.version; 
    }
}
