/*
 * Opens and closes the information panel: clicking the Information button spawns the Menu prefab
 * named "Menu", and clicking ButtonOK destroys it.
 */
using UnityEngine;

public class InfoMenu : MonoBehaviour
{
    public GameObject Button;
    public GameObject Menu;
    /// <summary>
    /// Static, so every InfoMenu instance shares whether the panel is open.
    /// </summary>
    private static bool exists;
    private GameObject TempObject;

    private void OnMouseUpAsButton()
    {
        if (Button.name == "ButtonOK" &&  exists)
        {
            Destroy(GameObject.Find("Menu").gameObject);
            exists = false;
        }
        if (Button.name == "Information" && !exists)
        {
            TempObject = Instantiate(Menu, new Vector3(0, 0, 0), Quaternion.identity);
            TempObject.name = "Menu";
            // The collider lets ButtonOK receive mouse clicks.
            GameObject.Find("ButtonOK").AddComponent<BoxCollider2D>();
            exists = true;
        }
        


    }


}
