/*
 * Registers a builder for each scene name in Engine.Scenes, and Engine runs it when it switches to
 * that scene, after the old scene's objects are destroyed. Each builder creates the scene's
 * GameObjects and adds the game's behaviours. It then fills in the fields that the Unity editor
 * would set, so the behaviours find their sprites, labels and templates. The helpers at the end
 * build named objects, text labels, clickable buttons with a ButtonsActions action, and blank
 * sprites that carry only a name. Engine.Prefab turns a built tree into a template that is kept
 * out of the scene until a copy is made.
 */
using UnityEngine;
using UnityEngine.UI;

// The game's four scenes, with the objects and the fields that the Unity editor would set. Art is blank named sprites.
public static class Scenes
{
    public static void Register()
    {
        // Preload holds nothing but its behaviour, so the host prints only the scene name until
        // preloadScene loads another scene.
        Engine.Scenes["preload"] = () => Obj("Preload").AddComponent<preloadScene>();

        Engine.Scenes["main"] = () =>
        {
            var start = Button("ButtonStart", "start");
            var transition = start.AddComponent<ButtonStartClickTransition>();
            (transition.ButtonDefault, transition.ButtonActive) = (Art("ButtonStartDefault"), Art("ButtonStartActive"));
            // The renderer starts on the same sprite that the transition holds as ButtonDefault.
            start.AddComponent<SpriteRenderer>().sprite = transition.ButtonDefault;
            Button("ButtonRate", "rate");

            var menu = Obj("Menu");
            Label("InfoText", "Remember the numbers, then click the circles in ascending order.", menu);
            var ok = Obj("ButtonOK", menu); // no collider here: InfoMenu adds one to the copy it opens
            ok.AddComponent<InfoMenu>().Button = ok;
            var information = Obj("Information");
            information.AddComponent<BoxCollider2D>();
            var info = information.AddComponent<InfoMenu>();
            (info.Button, info.Menu) = (information, Engine.Prefab(menu));

            // Only this label and "losescore" carry GetScore; the tests read the best score from
            // one and the last score from the other.
            Label("score", "").gameObject.AddComponent<GetScore>();
            var version = Label("Version", "");
            version.gameObject.AddComponent<GetApplicationVersion>().textField = version;
        };

        Engine.Scenes["sceneGame"] = () =>
        {
            var circle = Obj("SampleObject");
            circle.AddComponent<BoxCollider2D>();
            var action = circle.AddComponent<SampleObjectAction>();
            (action.Default, action.Active, action.Wrong, action.Right) = (Art("CircleDefault"), Art("CircleActive"), Art("CircleWrong"), Art("CircleRight"));
            // The sprite sits on the child Circle and the Number label on a second child, so
            // GetComponentInChildren on SampleObject reaches both.
            Obj("Circle", circle).AddComponent<SpriteRenderer>().sprite = action.Default;
            (action.GameObject, action.GameObjectData) = (circle, Label("Number", "", circle));

            var engine = Obj("Background").AddComponent<ActionEngine>();
            // The circle is built first, with its fields filled, so that Instantiate copies a
            // ready object and points action.GameObject and GameObjectData at the copy's own
            // parts.
            engine.GameObject = Engine.Prefab(circle);
            engine.TimerObjectText = Label("Timer", "");
            engine.TimerObject = engine.TimerObjectText.gameObject;
            (engine.TextField, engine.score) = (Label("Level", "Level"), Label("Score", ""));

            engine.TimerBar = Obj("TimerBar");
            // ActionTimer.DefaultPosition gives the bar's starting x; y is fixed at 5.45.
            engine.TimerBar.transform.position = new Vector3(ActionTimer.DefaultPosition, 5.45f, 0);
            var timer = engine.TimerBar.AddComponent<ActionTimer>();
            (timer.defaultTimerColor, timer.fewTimerColor) = (Art("TimerDefault"), Art("TimerFew"));
            engine.TimerBar.AddComponent<SpriteRenderer>().sprite = timer.defaultTimerColor;
            (timer.GOMainScript, timer.ExitButton) = (engine.gameObject, Button("ExitButton", "home"));
        };

        Engine.Scenes["loseScene"] = () =>
        {
            Label("Text", "");
            Label("losescore", "").gameObject.AddComponent<GetScore>();
            Obj("LoseSceneText").AddComponent<LoseSceneText>();
            Button("ButtonHome", "home");
            Button("ButtonStart", "start");
        };
    }

    /// <summary>
    /// The tests check sprite.name, for example "CircleWrong" after a wrong click.
    /// </summary>
    static Sprite Art(string name) => new Sprite { name = name };

    static GameObject Obj(string name, GameObject parent = null)
    {
        var g = new GameObject(name);
        // A null parent leaves the object at the root of the scene.
        if (parent) g.transform.SetParent(parent.transform);
        return g;
    }

    static Text Label(string name, string text, GameObject parent = null)
    {
        var label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Button(string name, string action)
    {
        var g = Obj(name);
        g.AddComponent<BoxCollider2D>();
        // The action string ("start", "rate" or "home") is all that tells the buttons apart.
        g.AddComponent<ButtonsActions>().action = action;
        return g;
    }
}
