/*
 * Drives a horizontal level-select carousel: each frame it measures every button's distance to a
 * centre marker, eases the panel toward the nearest button once the user has dragged, and raises
 * whichever button sits within 150 units of the centre. Start reads saved progress from
 * PlayerPrefs and shows the locks on levels past the unlocked count, while StartDrag and EndDrag
 * set the flags that gate the easing. The raised button sets the page dot, and shows the select
 * button only when its own lock is hidden. It also reports its 1-based level number to
 * level_selection on every frame it stays centred.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollerHandler : MonoBehaviour
{
    public RectTransform panel;
    public GameObject select_button;

    /// <summary>
    /// btn, locks and AllDots are parallel by index, and Update addresses indices 0 through 9
    /// directly, so each array needs at least ten entries.
    /// </summary>
    public Button[] btn;
    public GameObject[] locks;

    public RectTransform centre;
    /// <summary>
    /// Horizontal distance from the centre marker to each button, refilled every frame and sized to
    /// btn in Start.
    /// </summary>
    private float[] distance;
    private bool dragging = false;
    /// <summary>
    /// Spacing between neighbouring buttons in panel units, taken from the first two buttons and
    /// assumed to be even across the whole row; the int cast truncates, so 299.7 becomes 299.
    /// </summary>
    private int btnDistance;
    private int minButtonNum;

    public Image Dot;
    public Sprite[] AllDots;

    private int unlockedLevels;
    private bool isSelected;
    /// <summary>
    /// Set by the first StartDrag and never cleared, so the panel does not snap to a button until
    /// the user has dragged at least once.
    /// </summary>
    private bool isTouch;

    public LevelSelectionSceneScriptLatest level_selection;

    void Start()
    {
        // LerpToBtn scales its step by Time.deltaTime, so a time scale left at 0 by a paused scene
        // would keep the panel from ever moving.
        Time.timeScale = 1;

        distance = new float[btn.Length];

        minButtonNum = PlayerPrefs.GetInt("Levels");

        //funkce abs vraci kladnou hodnotu ze zaporne hodnoty
        btnDistance = (int)Mathf.Abs(btn[1].GetComponent<RectTransform>().anchoredPosition.x - btn[0].GetComponent<RectTransform>().anchoredPosition.x);

        // GetInt yields 0 when the key is absent, and in that case CheckLockedLevels shows every
        // lock from locks[1] on.
        unlockedLevels = PlayerPrefs.GetInt("Unlocked");//nacte hodnotu zamceni levelu prvni 1, druhyy 2 atd

        isSelected = true;

        CheckLockedLevels();
    }

    /// <summary>
    /// Shows the lock on every button past the unlocked count. Example: unlockedLevels 2 with 5
    /// locks activates locks[3] and locks[4].
    /// </summary>
    private void CheckLockedLevels()
    {
        // Because the loop starts at unlockedLevels and activates index i + 1, locks[0] is never
        // activated here, and the first level stays open.
        for (int i = unlockedLevels; i < locks.Length - 1; i++)
        {
            locks[i + 1].SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < btn.Length; i++)
        {
            // Uses world-space x, so the values follow the panel as it scrolls rather than the
            // buttons' fixed layout positions.
            distance[i] = Mathf.Abs(centre.transform.position.x - btn[i].transform.position.x);
        }

        float minDistance = Mathf.Min(distance);

        // When two buttons tie for nearest, the later index wins, because this loop keeps
        // overwriting minButtonNum.
        for (int i = 0; i < btn.Length; i++)
        {
            if (minDistance == distance[i])
            {
                minButtonNum = i;
               
            }
        }

        if(!dragging && isTouch)
        {
            // The target moves left as the index grows: with btnDistance 300 and the third button
            // nearest, the target x is 2 * -300 = -600.
            LerpToBtn(minButtonNum * -btnDistance);

        }

    ///button affect///

        if(Vector3.Distance(btn[0].transform.position, centre.gameObject.transform.position) < 150)
        {
            // Within 150 units of the centre, the button and its lock play their raised state,
            // with the Animator parameters Up and Down always set as an opposite pair.
            btn[0].GetComponent<Animator>().SetBool("Up", true);
            btn[0].GetComponent<Animator>().SetBool("Down", false);
            btn[0].interactable = true;

            locks[0].GetComponent<Animator>().SetBool("Up", true);
            locks[0].GetComponent<Animator>().SetBool("Down", false);
            Dot.sprite = AllDots[0];

            // The select button is shown only while this level's lock is hidden, so a locked level
            // gets no select button.
            if (locks[0].activeSelf == true)
                select_button.SetActive(false);
            else
                select_button.SetActive(true);

            // Runs on every frame the button stays centred, not just once, and passes the 1-based
            // level number, one more than the button index.
            level_selection.levelButtonPressed(1);
        }
        else
        {
            // Outside the range, the button and its lock are lowered again on each frame, whether
            // or not they were raised before.
            btn[0].GetComponent<Animator>().SetBool("Up", false);
            btn[0].GetComponent<Animator>().SetBool("Down", true);
           
            locks[0].GetComponent<Animator>().SetBool("Up", false);
            locks[0].GetComponent<Animator>().SetBool("Down", true);
        }

        // Each block below repeats the same pattern for the next index. If two buttons are in
        // range at once, the later block decides the dot, the select button and the last level
        // reported.
        if (Vector3.Distance(btn[1].transform.position, centre.gameObject.transform.position) < 150)
        {
            btn[1].GetComponent<Animator>().SetBool("Up", true);
            btn[1].GetComponent<Animator>().SetBool("Down", false);
            btn[1].interactable = true;

            locks[1].GetComponent<Animator>().SetBool("Up", true);
            locks[1].GetComponent<Animator>().SetBool("Down", false);
            Dot.sprite = AllDots[1];

            if (locks[1].activeSelf == true)
                select_button.SetActive(false);
            else
                select_button.SetActive(true);


            level_selection.levelButtonPressed(2);
        }
        else
        {
            btn[1].GetComponent<Animator>().SetBool("Up", false);
            btn[1].GetComponent<Animator>().SetBool("Down", true);
                 
            locks[1].GetComponent<Animator>().SetBool("Up", false);
            locks[1].GetComponent<Animator>().SetBool("Down", true);
        }


        if (Vector3.Distance(btn[2].transform.position, centre.gameObject.transform.position) < 150)
        {
            btn[2].interactable = true;
            btn[2].GetComponent<Animator>().SetBool("Up", true);
            btn[2].GetComponent<Animator>().SetBool("Down", false);

            locks[2].GetComponent<Animator>().SetBool("Up", true);
            locks[2].GetComponent<Animator>().SetBool("Down", false);
            Dot.sprite = AllDots[2];

            if (locks[2].activeSelf == true)
                select_button.SetActive(false);
            else
                select_button.SetActive(true);

            level_selection.levelButtonPressed(3);
        }
        else
        {
            btn[2].GetComponent<Animator>().SetBool("Up", false);
            btn[2].GetComponent<Animator>().SetBool("Down", true);

            locks[2].GetComponent<Animator>().SetBool("Up", false);
            locks[2].GetComponent<Animator>().SetBool("Down", true);
        }


        if (Vector3.Distance(btn[3].transform.position, centre.gameObject.transform.position) < 150)
        {
            btn[3].interactable = true;
            btn[3].GetComponent<Animator>().SetBool("Up", true);
            btn[3].GetComponent<Animator>().SetBool("Down", false);

            locks[3].GetComponent<Animator>().SetBool("Up", true);
            locks[3].GetComponent<Animator>().SetBool("Down", false);
            Dot.sprite = AllDots[3];

            if (locks[3].activeSelf == true)
                select_button.SetActive(false);
            else
                select_button.SetActive(true);

            level_selection.levelButtonPressed(4);
        }
        else
        {
            btn[3].GetComponent<Animator>().SetBool("Up", false);
            btn[3].GetComponent<Animator>().SetBool("Down", true);

            locks[3].GetComponent<Animator>().SetBool("Up", false);
            locks[3].GetComponent<Animator>().SetBool("Down", true);
        }

        
        if (Vector3.Distance(btn[4].transform.position, centre.gameObject.transform.position) < 150)
        {
            btn[4].interactable = true;
            btn[4].GetComponent<Animator>().SetBool("Up", true);
            btn[4].GetComponent<Animator>().SetBool("Down", false);

            locks[4].GetComponent<Animator>().SetBool("Up", true);
            locks[4].GetComponent<Animator>().SetBool("Down", false);
            Dot.sprite = AllDots[4];

            if (locks[4].activeSelf == true)
                select_button.SetActive(false);
            else
                select_button.SetActive(true);

            level_selection.levelButtonPressed(5);
        }
        else
        {
            btn[4].GetComponent<Animator>().SetBool("Up", false);
            btn[4].GetComponent<Animator>().SetBool("Down", true);

            locks[4].GetComponent<Animator>().SetBool("Up", false);
            locks[4].GetComponent<Animator>().SetBool("Down", true);
        }

       
        if (Vector3.Distance(btn[5].transform.position, centre.gameObject.transform.position) < 150)
        {
            btn[5].GetComponent<Animator>().SetBool("Up", true);
            btn[5].GetComponent<Animator>().SetBool("Down", false);
            btn[5].interactable = true;

            locks[5].GetComponent<Animator>().SetBool("Up", true);
            locks[5].GetComponent<Animator>().SetBool("Down", false);
            Dot.sprite = AllDots[5];

            if (locks[5].activeSelf == true)
                select_button.SetActive(false);
            else
                select_button.SetActive(true);

            level_selection.levelButtonPressed(6);
        }
        else
        {
            btn[5].GetComponent<Animator>().SetBool("Up", false);
            btn[5].GetComponent<Animator>().SetBool("Down", true);

            locks[5].GetComponent<Animator>().SetBool("Up", false);
            locks[5].GetComponent<Animator>().SetBool("Down", true);
        }


        if (Vector3.Distance(btn[6].transform.position, centre.gameObject.transform.position) < 150)
        {
            btn[6].GetComponent<Animator>().SetBool("Up", true);
            btn[6].GetComponent<Animator>().SetBool("Down", false);
            btn[6].interactable = true;

            locks[6].GetComponent<Animator>().SetBool("Up", true);
            locks[6].GetComponent<Animator>().SetBool("Down", false);
            Dot.sprite = AllDots[6];

            if (locks[6].activeSelf == true)
                select_button.SetActive(false);
            else
                select_button.SetActive(true);

            level_selection.levelButtonPressed(7);
        }
        else
        {
            btn[6].GetComponent<Animator>().SetBool("Up", false);
            btn[6].GetComponent<Animator>().SetBool("Down", true);

            locks[6].GetComponent<Animator>().SetBool("Up", false);
            locks[6].GetComponent<Animator>().SetBool("Down", true);
        }


        if (Vector3.Distance(btn[7].transform.position, centre.gameObject.transform.position) < 150)
        {
            btn[7].interactable = true;
            btn[7].GetComponent<Animator>().SetBool("Up", true);
            btn[7].GetComponent<Animator>().SetBool("Down", false);

            locks[7].GetComponent<Animator>().SetBool("Up", true);
            locks[7].GetComponent<Animator>().SetBool("Down", false);
            Dot.sprite = AllDots[7];

            if (locks[7].activeSelf == true)
                select_button.SetActive(false);
            else
                select_button.SetActive(true);

            level_selection.levelButtonPressed(8);
        }
        else
        {
            btn[7].GetComponent<Animator>().SetBool("Up", false);
            btn[7].GetComponent<Animator>().SetBool("Down", true);

            locks[7].GetComponent<Animator>().SetBool("Up", false);
            locks[7].GetComponent<Animator>().SetBool("Down", true);
        }

        
        if (Vector3.Distance(btn[8].transform.position, centre.gameObject.transform.position) < 150)
        {
            btn[8].interactable = true;
            btn[8].GetComponent<Animator>().SetBool("Up", true);
            btn[8].GetComponent<Animator>().SetBool("Down", false);

            locks[8].GetComponent<Animator>().SetBool("Up", true);
            locks[8].GetComponent<Animator>().SetBool("Down", false);
            Dot.sprite = AllDots[8];

            if (locks[8].activeSelf == true)
                select_button.SetActive(false);
            else
                select_button.SetActive(true);

            level_selection.levelButtonPressed(9);
        }
        else
        {
            btn[8].GetComponent<Animator>().SetBool("Up", false);
            btn[8].GetComponent<Animator>().SetBool("Down", true);

            locks[8].GetComponent<Animator>().SetBool("Up", false);
            locks[8].GetComponent<Animator>().SetBool("Down", true);
        }

        
        if (Vector3.Distance(btn[9].transform.position, centre.gameObject.transform.position) < 150)
        {
            btn[9].interactable = true;
            btn[9].GetComponent<Animator>().SetBool("Up", true);
            btn[9].GetComponent<Animator>().SetBool("Down", false);

            locks[9].GetComponent<Animator>().SetBool("Up", true);
            locks[9].GetComponent<Animator>().SetBool("Down", false);
            Dot.sprite = AllDots[9];

            if (locks[9].activeSelf == true)
                select_button.SetActive(false);
            else
                select_button.SetActive(true);

            level_selection.levelButtonPressed(10);
        }
        else
        {
            btn[9].GetComponent<Animator>().SetBool("Up", false);
            btn[9].GetComponent<Animator>().SetBool("Down", true);

            locks[9].GetComponent<Animator>().SetBool("Up", false);
            locks[9].GetComponent<Animator>().SetBool("Down", true);
        }


    }

    /// <summary>
    /// Each frame the panel closes a Time.deltaTime * 5 fraction of the remaining gap, so it slows
    /// as it nears the target. At 60 fps that is about 8% per frame: moving from x = 0 toward -600,
    /// the first step lands near -50. The y position is kept as it is.
    /// </summary>
    void LerpToBtn(int position)//funkce na presun z aktualni polohy na pozici buttonu
    {
        float newX = Mathf.Lerp(panel.anchoredPosition.x, position, Time.deltaTime * 5);
        Vector2 newPosition = new Vector2(newX, panel.anchoredPosition.y);

        panel.anchoredPosition = newPosition;

    }

    /// <summary>
    /// Besides blocking the snap while the finger is down, this sets isTouch for the rest of the
    /// scene.
    /// </summary>
    public void StartDrag()//pokud hybeme panel
    {
        dragging = true;
        isTouch = true;
    }

    public void EndDrag()//pokud skonci hybani s panelem
    {
        // Only dragging is cleared, so on the next frame Update resumes easing toward the nearest
        // button.
        dragging = false;
    }

    

}
