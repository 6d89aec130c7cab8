using UnityEngine;

public class InfoMenu : MonoBehaviour
{
    public GameObject Button;
    public GameObject Menu;
    private static bool exists;
    private GameObject TempObject;
    private GameObject TempObject2;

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
            TempObject2 = GameObject.Find("ButtonOK");
            TempObject2.AddComponent<BoxCollider2D>();
            exists = true;
        }
        


    }


}
