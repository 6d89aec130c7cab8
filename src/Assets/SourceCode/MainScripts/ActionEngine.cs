/*
 * Runs the number-memory round loop: each round places circles with unique numbers at random
 * spots, shows a countdown, then hides the numbers and starts the timer bar. Next sets up a round,
 * and FixedUpdate drives the countdown through TimerUpdate, which unlocks the circles once it
 * reaches zero. SampleObjectAction and ActionTimer report back by setting the public next and lose
 * flags. Update's CheckGameStatus then reacts: a solved round calls ChangeLevel and schedules
 * Next, while a loss or the final level saves scores and schedules the lose scene. Round state is
 * shared through the public values, indexation and CreatedCircles fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class ActionEngine : MonoBehaviour
{
    #region Personal Parameters

    //Timer
    private float CountDown;
    private bool TimerStarted;
    private bool TimerVisualStarted;
    /// <summary>
    /// Amount taken off the timer bar's per-step movement every fifth level.
    /// </summary>
    private const float TimerSubstracorValue = 0.0025f;
    //Objects
    public GameObject GameObject;
    public GameObject TimerObject;
    public GameObject TimerBar;
    public Text TextField;
    public Text score;
    public Text TimerObjectText;
    //Components
    private readonly Library Library = new Library();
    private readonly SaveAndLoadData SALD = new SaveAndLoadData();
    //Lists, Arrays
    private readonly List<GameObject> circles = new List<GameObject>();
    private readonly List<Text> circlesdata = new List<Text>();
    //Parameters
    private int spawningcount = 3;
    /// <summary>
    /// Offset for the random upper bound: the draw uses Random.Range(1, level + range), whose max
    /// is exclusive, so level 1 gives numbers 1 to 5.
    /// </summary>
    private int range = 5;
    /// <summary>
    /// X distance the timer bar moves per physics step once it is handed to ActionTimer.transition.
    /// </summary>
    private float TimerChangerValue = 0.030f;
    /// <summary>
    /// Start value of the pre-round countdown; it is shown floored, so 3.99999 displays 3, 2, 1,
    /// then "Go!".
    /// </summary>
    private float CountDownAdder = 3.99999f;

    #endregion

    #region Defaults


    [HideInInspector] public const int maxlevel = 30;
    [HideInInspector] public GameObject[] CreatedCircles;
    /// <summary>
    /// Kept sorted ascending, so the player must tap the circles from smallest to largest number.
    /// </summary>
    [HideInInspector] public int[] values;
    /// <summary>
    /// Index into values of the next number the player must tap; SampleObjectAction advances it.
    /// </summary>
    [HideInInspector] public int indexation;
    [HideInInspector] public int level;
    [HideInInspector] public bool next;
    [HideInInspector] public bool lose;
    #endregion
    void Start()
    {

        // Loads stored scores, so SaveResult compares against the saved best and SaveData has a
        // file path.
        SALD.LoadData();

        // The bar stays still until the countdown ends and TimerUpdate enables it.
        GameObject.Find("TimerBar").GetComponent<ActionTimer>().enabled = false;
        lose = false;
        level = 1;
        Next();

    }
    private void Update()
    {

        CheckGameStatus();
    }

    private void FixedUpdate()
    {
        //Timer Update
        TimerUpdate();
    }
    /// <summary>
    /// Sets up a round: restores the text colours, removes the previous round's circles, resets the
    /// bar, restarts the countdown and spawns spawningcount circles with unique sorted numbers.
    /// </summary>
    public void Next()
    {
        //Color clear level text
        TextField.color = Library.DefaultColor;
        score.color = Library.DefaultColor;

        //If not first game, destroy the previous circles and reset the timer bar
        if (level > 1)
        {
            foreach (var item in CreatedCircles)
                Destroy(item.gameObject);

            // Puts the bar back at its start and restores the default sprite, because ActionTimer
            // moved it left and may have swapped the sprite.
            TimerBar.transform.position = new Vector3(ActionTimer.DefaultPosition, 5.45f, 0);
            TimerBar.GetComponent<SpriteRenderer>().sprite = TimerBar.GetComponent<ActionTimer>().defaultTimerColor;

        }
        //Sets new level to the level counter
        score.text = level.ToString();

        //Sets countdown value
        CountDown = CountDownAdder;

        //Resetting initial timer value
        TimerObjectText.text = Math.Floor(CountDown).ToString();

        //Resets drawing process
        indexation = 0;
        TimerStarted = true;
        TimerVisualStarted = false;

        TimerObject.SetActive(TimerStarted);



        //sets random numbers to the array and sort it
        values = Library.GenerateUniqueRandom(spawningcount, 1, (level + range));

        CreatedCircles = new GameObject[spawningcount];

        //Sorts array
        Array.Sort(values);



        //sets values and creates circles
        for (int i = 0; i < values.Length; i++)
        {
            // The number is written into the prefab's Text before Instantiate, so each clone
            // copies the value set at that moment.
            circles.Add(GameObject);
            circlesdata.Add(circles[i].GetComponentInChildren<Text>());
            circlesdata[i].text = values[i].ToString();

            //Sets position of the random circles
            CreatedCircles[i] = Instantiate(circles[i], new Vector3(Random.Range(-2.5f, 2.5f), Random.Range(-4.5f, 3.5f), 5), Quaternion.identity);
            CreatedCircles[i].name = "SampleObject_" + (i + 1);
        }

        // Circles ignore clicks during the countdown; TimerUpdate enables them.
        foreach (var item in CreatedCircles)
            item.GetComponent<SampleObjectAction>().enabled = false;
    }
    /// <summary>
    /// Counts CountDown down by frame time. At zero it hides the countdown, and once per round
    /// (guarded by TimerVisualStarted) it enables the circles, makes their numbers fully
    /// transparent so they must be remembered, and starts the timer bar.
    /// </summary>
    private void TimerUpdate()
    {
        if (TimerStarted && CountDown > 0)
        {
            CountDown -= Time.deltaTime;
            if (CountDown >= 1)
            {
                //Werte Anzeige
                TimerObjectText.text = Math.Floor(CountDown).ToString();
            }
            else if (CountDown < 1)
            {
                TimerObjectText.text = "Go!";

            }

        }
        else
        {
            TimerStarted = false;
            TimerObject.SetActive(TimerStarted);
            if (!TimerVisualStarted)
            {
                foreach (var item in CreatedCircles)
                {
                    item.GetComponent<SampleObjectAction>().enabled = true;
                    item.GetComponentInChildren<Text>().color = Library.InGameObjectColorTransparent;
                }

                GameObject.Find("TimerBar").GetComponent<ActionTimer>().enabled = true;

                TimerVisualStarted = true;
            }

        }
    }
    private void CheckGameStatus()
    {
        if (lose)
        {
            Invoke("Lose", 2);

            TextField.color = Library.LoseColor;
            score.color = Library.LoseColor;

            foreach (var item in CreatedCircles)
                item.GetComponentInChildren<Text>().color = Library.InGameObjectColor;

            SaveResult(false);
        }
        else if (!lose && next && (level < maxlevel))
        {
            // Cleared here so the win branch runs only once per solved round.
            next = false;//Reset

            TextField.color = Library.WinColor;
            score.color = Library.WinColor;

            GameObject.Find("TimerBar").GetComponent<ActionTimer>().enabled = false;

            foreach (var item in CreatedCircles)
                item.GetComponent<SampleObjectAction>().enabled = false;

            // ChangeLevel runs before the delayed Next, so the next round already uses the higher
            // level's count and range.
            ChangeLevel();

            Invoke("Next", 2);
        }
        else if (!lose && next && level >= maxlevel)
        {

            TextField.color = Library.WinColor;

            score.color = Library.WinColor;

            GameObject.Find("TimerBar").GetComponent<ActionTimer>().enabled = false;

            foreach (var item in CreatedCircles)
                item.GetComponent<SampleObjectAction>().enabled = false;


            foreach (var item in CreatedCircles)
            {
                // Shows the prefab's Right sprite on every circle as the completed-game display.
                item.GetComponent<SampleObjectAction>().transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = GameObject.GetComponent<SampleObjectAction>().Right;
            }

            Invoke("Lose", 2);
            SaveResult(true);
        }

    }
    /// <summary>
    /// Example: moving to level 5 cuts TimerChangerValue from 0.03 to 0.0275, so the bar moves less
    /// per step and takes longer to run out. Reaching level 7 raises CountDownAdder to 4.99999,
    /// which gives a countdown from 4.
    /// </summary>
    private void ChangeLevel()
    {
        level++;
        spawningcount++;
        range = 5 + level + 1;
        circles.Clear();
        circlesdata.Clear();

        if (level % 5 == 0 && level >= 5)
        {
            TimerChangerValue -= TimerSubstracorValue;

            TimerBar.GetComponent<ActionTimer>().transition = new Vector3(TimerChangerValue, 0, 0);
        }
        if (level % 7 == 0 && level >= 7)
        {
            CountDownAdder++;
        }

    }
    /// <summary>
    /// A true result means the final level was cleared; false means the player lost at level, so
    /// level - 1 rounds were completed. Example: a loss at level 4 with a saved best of 2 stores 3
    /// as both best and last score.
    /// </summary>
    private void SaveResult(bool result)
    {


        if (SALD.ObjectData.MaxScore <= level)
        {
            if (result)
                SALD.ObjectData.MaxScore = level;
            else if (SALD.ObjectData.MaxScore < level)
                SALD.ObjectData.MaxScore = level - 1;
        }
        if (result)
            SALD.ObjectData.LastScore = level;
        else if (!result)
            SALD.ObjectData.LastScore = level - 1;

        SALD.SaveData();

    }
    /// <summary>
    /// Called through Invoke by name, so renaming it breaks the delayed calls.
    /// </summary>
    private void Lose()
    {
        SceneManager.LoadScene("loseScene");
    }

}
