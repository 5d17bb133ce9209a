/*
 * Types each tutorial line into t one letter every letterDelay seconds and uses step to sequence
 * the lessons: map, camera look, steering toward the enemy, then firing. Finishing a line shows
 * buttons[4]; nextbutton then hides it and sets up the controls for the current step. Both
 * skipbutton and the last step store tutorial = 1 in PlayerPrefs and send "start" to the loading
 * object.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the tutorial as a step counter. typeText moves each typed step on to the next,
/// nextbutton acts on the step that results, and Update waits on steps 3, 5 and 7 for the player to
/// act.
/// </summary>
public class uimanagertutorial : MonoBehaviour
{
    public GameObject page;
    public GameObject[] buttons;
    public GameObject lookingcamera, hand, hand1, hand2, hand3,tutorialbox,tutorialbox2,tutorialbox3;
    public string textToWrite;
    int detailsTypingIndex;
    public bool doSkip = false;
    public Text t;
    /// <summary>
    /// Stage counter from 0 to 9. typeText advances 0, 1, 2, 4, 6 and 8 by one when a line
    /// finishes, and Update moves 3 to 4, 5 to 6 and 7 to 8 on player actions.
    /// </summary>
    int step;
    float distance;
    public GameObject player, enemy;
    /// <summary>
    /// Static, so it outlives this object; Start resets it to false, and nothing in this class sets
    /// it true.
    /// </summary>
    public static bool tutorialfinish;

    public GameObject loading;
    /// <summary>
    /// At 0.02 s per letter, a 50-character line takes about one second to type.
    /// </summary>
    float letterDelay = 0.02f;

    void Start()
    {
        RequestAd();
        tutorialfinish = false;
        StartTyping();
    }
   
    
    void Update()
    {
        Debug.Log(step);
        if (step == 3)
        {
            // rotation.y is the quaternion's y component, not an angle. For a yaw-only turn it
            // equals sin(yaw/2), so 0.75 is about 97 degrees and -0.35 about -41 degrees. The
            // check runs every frame once step is 3.
            if (lookingcamera.transform.rotation.y > 0.75f || lookingcamera.transform.rotation.y < -0.35f)
            {
                page.SetActive(true);
                buttons[3].SetActive(false);
                tutorialbox.SetActive(false);
                hand1.SetActive(false);
                textToWrite = "NOW TRY TO REACH NEAR THE ENEMY , SHIP STEERING IS IN THE VERY LEFT BOTTOM CORNER";
                StartTyping();
                // Setting step after StartTyping still works. The coroutine yields after the first
                // letter, so step is 4 before the completion check runs, and the check then
                // advances it to 5.
                step = 4;
            }
        }
        if (step == 5)
        {
            distance = 
            Vector3.Distance(enemy.transform.position, player.transform.position);
            // Distance is in world units; the check repeats each frame until the ship is within 20
            // of the enemy.
            if (distance < 20)
            {
                tutorialbox2.SetActive(false);
                hand2.SetActive(false);
                page.SetActive(true);
                buttons[2].SetActive(false);
                buttons[3].SetActive(false);
                textToWrite = "NOW AS YOU ARE VERY CLOSE TO SHIP , FIRE CANON ON IT TO DESTROY";
                StartTyping();
                step = 6;
            }
        }
        if (step == 7)
        {
            if(tutorialfinish)
            {
                tutorialbox3.SetActive(false);
                hand3.SetActive(false);
                page.SetActive(true);
                buttons[2].SetActive(false);
                buttons[3].SetActive(false);
                buttons[0].SetActive(false);
                buttons[1].SetActive(false);
                // Here step is set before StartTyping, so the completion check sees 8 and advances
                // it to 9, which enables the exit branch of nextbutton.
                step = 8;
                textToWrite = "WOW YOU LEARN QUICKLY , GO TO THE GAME AND SAFE US FROM PIRATES...";
                StartTyping();
            }
        }

    }

    public void StartTyping()/// type animation
    {
        t.text = string.Empty;
        StartCoroutine(typeText());
    }

    IEnumerator typeText()/// yield each letter(charaters)
    {
        foreach (char letter in textToWrite)
        {
            // A skip ends typing without advancing step or showing the next button.
            if (doSkip == false)
            {
                t.text += letter;
                yield return new WaitForSeconds(letterDelay);
            }
            else
            {
                yield break;
            }
            // Completion is found by comparing the typed text with the full line after each
            // letter's delay, so it is detected once, after the last letter.
            if (t.text == textToWrite)
            {
                Debug.Log("call");
               
                // buttons[4] is the button nextbutton hides again, so showing it lets the player
                // continue.
                buttons[4].SetActive(true);
                StopCoroutine(typeText());
                // Any other step value is left unchanged here, because Update owns the transitions
                // out of 3, 5 and 7.
                if (step == 0)
                {
                    step = 1;
                }
                else if (step == 1)
                {
                    step = 2;
                }
                else if (step == 2)
                {
                    step = 3;
                }
                else if (step == 4)
                {
                    step = 5;
                }
                else if (step == 6)
                {
                    step = 7;
                }
                else if (step == 8)
                {
                    step = 9;
                }
            }

        }
        detailsTypingIndex++;
    }

    public void skipbutton()
    {
        PlayerPrefs.SetInt("tutorial", 1);
        // GetComponent by name returns that component, and SendMessage calls a method named start
        // on every script of the loading object.
        loading.GetComponent("LoadLevelOnClick").SendMessage("start");
       
    }

    public void RequestAd()
    {

    }
    /// <summary>
    /// Acts on the step left by the last finished line. step is never changed inside these
    /// branches, so at most one runs per call.
    /// </summary>
    public void nextbutton()
    {
        if (step == 1)
        {
            hand.SetActive(true);
           
            buttons[4].SetActive(false);
            textToWrite = "Look(RED DOT)... THE MAP IS WITH US , SO THAT WE CAN TRACK INVADER LOCATION...";
            StartTyping();
        }
        if (step == 2)
        {
            hand.SetActive(false);
            buttons[4].SetActive(false);
            textToWrite = "NOW PRESS AND HOLD FROM MIDDLE OF SCREEN, TO Rotate THE CAMERA, TO LOOK AROUND, SO THAT YOU CAN FIND THE ENEMY";
            StartTyping();
        }
        if (step == 3)
        {
            tutorialbox.SetActive(true);
            hand1.SetActive(true);
            buttons[4].SetActive(false);
            page.SetActive(false);
            buttons[3].SetActive(true);
            buttons[3].transform.GetChild(1).gameObject.SetActive(true);
        }
        if (step == 5)
        {
            tutorialbox2.SetActive(true);
            hand2.SetActive(true);
            buttons[4].SetActive(false);
            page.SetActive(false);
            buttons[2].SetActive(true);
            buttons[5].SetActive(true);
            buttons[3].transform.GetChild(1).gameObject.SetActive(true);
            // The stickcontroller scripts on buttons[2] and buttons[3] are switched on only from
            // this point.
            buttons[2].GetComponent<stickcontroller>().enabled = true;
            buttons[3].GetComponent<stickcontroller>().enabled = true;
        }
        if (step == 7)
        {
            tutorialbox3.SetActive(true);
            hand3.SetActive(true);
            buttons[4].SetActive(false);
            page.SetActive(false);
            buttons[2].SetActive(true);
            buttons[5].SetActive(true);
            buttons[3].transform.GetChild(1).gameObject.SetActive(true);
            buttons[0].SetActive(true);
            buttons[1].SetActive(true);
        }
        if(step==9)
        {
            PlayerPrefs.SetInt("tutorial", 1);
            loading.GetComponent("LoadLevelOnClick").SendMessage("start");
        }
    }
}
