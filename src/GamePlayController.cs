/*
 * Runs a level's state. Awake enables the level object indexed by LevelController.levelCounter,
 * and Start moves ender onto the object named levelCounter+1 followed by D, hides the pause,
 * clear, fail and loading panels, and resets the static result flags. Update watches those flags,
 * which other scripts set, shows the fail or clear panel once per scene using gameCounter, and on
 * a clear saves progress and advances levelCounter. Button handlers pause by freezing the bus
 * rigidbody, resume after a one-second delay, and reload or change scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GamePlayController : MonoBehaviour
{
    GameObject pauseW;
    GameObject clearW;
    GameObject failedW;
    public static bool clearBool = false;
    GameObject RCC;
    public GameObject[] levels;
    public Transform ender;
    public Transform currentender;
    public static bool accidentDetection;

    int gameCounter;
    GameObject chinaBus;
    GameObject loading;
    // Start is called before the first frame update
    void Start()
    {

        if (LevelController.levelCounter == 0)
        {

        }
        else
        {
            // For levelCounter 2 this finds the object named 3D.
            currentender = GameObject.Find((LevelController.levelCounter + 1) + "D").transform;
            ender.transform.position = currentender.transform.position;
        }
        chinaBus = GameObject.Find("ChinaBusPlayer");
        loading = GameObject.Find("Loading");
        // Found before hiding, since GameObject.Find does not return inactive objects.
        loading.gameObject.SetActive(false);

        // These static flags persist across scene loads, so each attempt starts by clearing them,
        // along with clearBool below.
        AccidentDectection.accidentDetection = false;
        FailedController.collisionDetected = false;
        pauseW = GameObject.Find("PauseW");
        clearW = GameObject.Find("ClearW");
        failedW = GameObject.Find("FailW");
        pauseW.gameObject.SetActive(false);
        clearW.gameObject.SetActive(false);
        failedW.gameObject.SetActive(false);

        RCC = GameObject.Find("RCCCanvas");

        clearBool = false;
        Time.timeScale = 1;
        gameCounter = 0;

    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(1f);
        RCC.GetComponent<Animator>().SetBool("Canvas", true);
        Time.timeScale = 1;
    }


    public void Awake()
    {
        // Awake runs before Start, so this level object is active before Start's GameObject.Find
        // calls, which skip inactive objects.
        levels[LevelController.levelCounter].gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (FailedController.collisionDetected || AccidentDectection.accidentDetection)
        {
            // gameCounter limits the panel, ad call and progress update to the first frame a
            // result is seen; whichever of fail or clear fires first blocks the other.
            if (gameCounter < 1)
            {
                AdsManager.Instance.LevelFailedAD();
                failedW.SetActive(true);
                print("faileddddddddd");
                failedW.GetComponent<Animator>().SetBool("Status", true);
                RCC.GetComponent<Animator>().SetBool("Canvas", false);
                gameCounter++;
            }
        }

        if (clearBool && !FailedController.collisionDetected && !AccidentDectection.accidentDetection)
        {
            if (gameCounter < 1)
            {
                AdsManager.Instance.LevelClearedAD();
                clearW.gameObject.SetActive(true);


                clearW.GetComponent<Animator>().SetBool("Status", true);
                RCC.GetComponent<Animator>().SetBool("Canvas", false);

                // Clearing the furthest unlocked level saves CurrentLevel one higher, and
                // levelCounter then moves to the next level. Clearing level 2 with CurrentLevel 2
                // saves 3 and leaves levelCounter at 3.
                if (LevelController.levelCounter == PlayerPrefs.GetInt("CurrentLevel"))
                {
                    print("Next");
                    PlayerPrefs.SetInt("CurrentLevel", LevelController.levelCounter + 1);
                }
                // Incremented on every clear, whether or not progress was saved above.
                LevelController.levelCounter++;
                gameCounter++;
            }

        }
    }
    public void PasueBtn()
    {
        AdsManager.Instance.LevelPausedAD();
        // Kinematic stops physics from moving the bus; the pause panel opens only if no result is
        // showing.
        chinaBus.GetComponent<Rigidbody>().isKinematic = true;
        if (!clearBool && !FailedController.collisionDetected && !AccidentDectection.accidentDetection)
        {
            pauseW.gameObject.SetActive(true);
            RCC.GetComponent<Animator>().SetBool("Canvas", false);
            pauseW.GetComponent<Animator>().SetBool("Status", true);
        }

    }
    public void Resume()
    {
        chinaBus.GetComponent<Rigidbody>().isKinematic = false;
        // The driving canvas returns after one second via wait, which also sets timeScale to 1.
        StartCoroutine(wait());
        pauseW.GetComponent<Animator>().SetBool("Status", false);
    }
    public void Replay()
    {
        failedW.GetComponent<Animator>().SetBool("Status", false);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    public void Next()
    {
        // Next and Levels both load build index 2.
        SceneManager.LoadScene(2);
    }
    public void Levels()
    {
        SceneManager.LoadScene(2);
    }
    public void Home()
    {
        loading.gameObject.SetActive(true);
        // Wait calls ShowInterstitial after 1 second, then loads scene 0 three seconds later while
        // the loading panel is shown.
        StartCoroutine(Wait());
    }
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1f);
        AdsManager.Instance.ShowInterstitial();
        yield return new WaitForSeconds(3f);
        SceneManager.LoadScene(0);
    }
}
