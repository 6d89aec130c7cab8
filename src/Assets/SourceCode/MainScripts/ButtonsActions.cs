/*
 * Runs the action set in the inspector when the object is clicked: "start" and "home" load a scene
 * by name, "rate" opens an external store page, and any other value does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonsActions : MonoBehaviour {
    public string action;
	
	
	private void OnMouseUpAsButton(){
		switch (action){
			case "start": CallScene("sceneGame"); break;
			case "home": CallScene("main"); break;
			case "rate": Application.OpenURL("https://play.google.com/store/apps/details?id=com.Zenvivik.game.MindGame"); break;
		}
	}
	

	private void CallScene(string name){

        SceneManager.LoadScene(name);
        
    }

}
