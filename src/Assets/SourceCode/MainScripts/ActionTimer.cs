/*
 * Moves the timer bar left on each physics step while the round isn't lost, switches to the
 * warning sprite past the halfway point, and destroys the bar when it runs out. Its OnDestroy then
 * sets ActionEngine.lose, which is how running out of time ends the game. ActionEngine enables it
 * after the countdown and sets transition as levels rise.
 */
using UnityEngine;

/// <summary>
/// For Timer Behaviour
/// </summary>
public class ActionTimer : MonoBehaviour
{
    public Sprite fewTimerColor;
    public Sprite defaultTimerColor;
    public GameObject GOMainScript;
    public GameObject ExitButton;

    [HideInInspector] [SerializeField] public Vector3 transition = new Vector3(0.03f, 0, 0);
    [HideInInspector] [SerializeField] public const float DefaultPosition = 0f;
    [HideInInspector] [SerializeField] public const float LosePosition = -6f;
    [HideInInspector] [SerializeField] public const float HalfTimePosition = -3f;



    // Use this for initialization
    void Start()
    {

        GetComponent<SpriteRenderer>().sprite = defaultTimerColor;
        ExitButton.SetActive(true);

    }

    private void FixedUpdate()
    {
        if (!(GOMainScript.GetComponent<ActionEngine>().lose))
        {
            // At the default 0.03 per step, the bar goes from 0 past -6 after about 200 steps.
            if (transform.position.x < LosePosition)
            {
                ExitButton.SetActive(false);

                Destroy(gameObject); //Should be last
            }


            if (transform.position.x < HalfTimePosition)
            {
                GetComponent<SpriteRenderer>().sprite = fewTimerColor;

            }

            transform.position -= transition;
        }
    }
    private void OnDestroy()
    {
        // Destroying the bar is the timeout signal; the check skips it when the main object is
        // already gone.
        if (GOMainScript) GOMainScript.GetComponent<ActionEngine>().lose = true;
    }
}
