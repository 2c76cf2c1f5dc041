/*
 * Runs a rail-balancing round: the player tilts a physics body with touches, and the run ends once
 * its rotation goes too far. Score grows with a multiplier that rises every frame. The same
 * multiplier makes the controls, the rail animation, the clouds and the darkening sky grow
 * stronger over time. On death, the code updates the high score for the current mode, shows the
 * one medal earned and counts the death toward rewards and the review prompt. It then saves
 * through whichever save component Start found. BackButton and RestartButton set the static
 * runIntro flag, which decides whether the next Start plays the intro or begins at once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class YouOnScooter : MonoBehaviour
{

    public Rigidbody2D rb2D;
    public Animator railsAnim;
    bool canTouch;
    public Text timerText;
    float timer;
    public Animator youFellOfAnim;

    public Text scoreText;
    public float score;

    public static bool runIntro = true;
    public Animator introAnim;

    public static float highScore;
    public static float miniGamesHighScore;
    public GameObject newHighScoreText;

    public GameObject bronzeMedal, silverMedal, goldMedal;

    public static float gold = 100f, silver = 50f, bronze = 25f;

    bool dead;

    public Sprite[] cloudSprites;
    public GameObject cloud;

    public Transform clouds;

    public AudioSource audioSource;

    public LetsRail letsRail;

    public GameObject diamondButton, diamondText;
    float cloudDivider = 5f, multiplier = 1f;
    public GameObject medals;
    public AudioClip diamondClip;

    DataPersistence dataPersistence;
    HASData HASData;

    public static bool askForReview;

    /// <summary>
    /// Makes the body respond to gravity and enables input; this is the intro path's way of
    /// starting play.
    /// </summary>
    public void LetsStart()
    {
        rb2D.isKinematic = false;
        canTouch = true;
    }
    // Use this for initialization
    void Start()
    {
        // Which save component is looked up depends on how the game was entered; Death saves
        // through the one found, and when neither branch runs, nothing saves.
        if(MainMenuScene.mainMenuLoaded)
        {
            dataPersistence = GameObject.FindGameObjectWithTag("DataPersistence").GetComponent<DataPersistence>();
        }
        else if(CreditsScene.gameType !="Juicehead")
        {
            HASData = GameObject.FindGameObjectWithTag("DataPersistence").GetComponent<HASData>();
        }
        // Integer division scales gravity to the screen; a 1920-pixel-high screen gives a gravity
        // scale of 96.
        rb2D.gravityScale = Screen.height/20;
        if (runIntro)
        {
            introAnim.gameObject.SetActive(true);
            introAnim.SetBool("RunIntro", true);
        }
        else
        {
            canTouch = true;
            rb2D.isKinematic = false;
            // Without the intro, play starts straight away with physics live. This happens after
            // RestartButton.
            letsRail.PlayAudioAfterDeath();
        }
        // Spawns one cloud per second for as long as this object lives, even after death.
        InvokeRepeating("MakeCloud", 0f, 1f);
    }


    void MakeCloud()
    {
        // Clouds start at a random x across the screen width, a third of the screen height below
        // the origin, and rise from there.
        GameObject n = Instantiate(cloud, (new Vector2(Random.Range(0, Screen.width), -Screen.height / 3))
        , Quaternion.identity) as GameObject;

        // The integer Random.Range excludes its upper bound, so this picks index 0 to 7, and
        // cloudSprites needs at least eight entries.
        n.GetComponent<Image>().sprite = cloudSprites[Random.Range(0, 8)];
        n.transform.SetParent(clouds);
        n.transform.localScale = Vector2.one * Random.Range(.1f, 1f);

        // Clouds rise faster as Update lowers cloudDivider from 5 toward 1. The speed goes from a
        // fifth of the screen height per second to about one screen height per second.
        n.GetComponent<Rigidbody2D>().velocity = Vector2.up * Screen.height / cloudDivider;

    }
    public void AdCompleted()
    {
        YouOnCycle.totalDiamonds++;
        // Claiming a diamond resets the death counter, so the button needs another 15 or more
        // deaths before it shows again.
        YouOnCycle.diamondCount = 0;
        diamondButton.SetActive(false);
        diamondText.SetActive(true);
        medals.SetActive(false);
        audioSource.clip = diamondClip;
        audioSource.loop = false;
        audioSource.Play();
        if (MainMenuScene.mainMenuLoaded)
        {
            dataPersistence.SaveGame();
        }

    }
    void Death()
    {
        dead = true;
        youFellOfAnim.SetBool("OffRail", true);

        // diamondCount is static and counts deaths across runs, not only this round.
        YouOnCycle.diamondCount++;
        print(YouOnCycle.diamondCount);
        // The diamond offer needs more than 14 deaths, fewer than 10 diamonds and the Juicehead
        // game type.
        if(YouOnCycle.diamondCount>14 && YouOnCycle.totalDiamonds < 10 && CreditsScene.gameType=="Juicehead")
        {
            diamondButton.SetActive(true);
        }
        // The check is for exactly 30, so the review prompt is flagged at most once per count
        // cycle. BackButton consumes the flag.
        if(YouOnCycle.diamondCount==30 && CreditsScene.gameType != "Juicehead")
        {
            YouOnScooter.askForReview = true;
        }
        audioSource.Stop();
        rb2D.isKinematic = false;

        scoreText.text = "Score: " + System.Math.Round(score, 1) + " m";
        timerText.text = System.Math.Round(score, 1) + " m";
        canTouch = false;





        if (!MiniGamesScene.miniGamesMode)
        {
            if (score > highScore)
            {
                highScore = score;
                newHighScoreText.SetActive(true);
            }
        }
        else
        {
            if (score > miniGamesHighScore)
            {
                miniGamesHighScore = score;
                newHighScoreText.SetActive(true);
            }
        }

        // Only the highest medal reached is shown. For example, a score of 60 shows silver but not
        // bronze.
        if (score >= gold)
        {
            goldMedal.SetActive(true);
        }
        else if (score >= silver)
        {
            silverMedal.SetActive(true);
        }
        else if (score >= bronze)
        {
            bronzeMedal.SetActive(true);
        }

        timerText.gameObject.SetActive(false);

        if (MainMenuScene.mainMenuLoaded)
        {
            dataPersistence.SaveGame();
        }
        else if(CreditsScene.gameType != "Juicehead")
        {
            HASData.SaveGame();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (canTouch)
        {
            // rotation.z is the quaternion component sin(angle/2), so 0.7 is a tilt of about 89
            // degrees either way.
            if (transform.rotation.z > .7f || transform.rotation.z < -.7f && !dead)
            {
                Death();
                
                

            }
            if (!timerText.gameObject.active && !dead)
            {
                timerText.gameObject.SetActive(true);
            }
            timer += Time.deltaTime;
            // multiplier starts at 1 and gains one per second, so the score is (1 + seconds)² /
            // 15. After 29 seconds that is 900 / 15 = 60 m, which earns silver. Gold (100 m) needs
            // about 37.7 seconds.
            score = multiplier * multiplier / 15;

            timerText.text = System.Math.Round(score, 1) + " m";

            foreach (Touch t in Input.touches)
            {
                float touchX = -7.5f + 15f * t.position.x / Screen.width;
                if (touchX < 0)
                {
                    // Every touch on every frame pushes angular velocity by the current
                    // multiplier. Late in a run, each touch therefore turns the body much harder
                    // than at the start.
                    rb2D.angularVelocity += multiplier;

                }
                else if (touchX > 0)
                {
                    rb2D.angularVelocity -= multiplier;

                }



            }

            multiplier += Time.deltaTime;
            // The rail animation speeds up by multiplier²/2 / 100000 per frame, so its speed-up
            // grows with the square of run time.
            railsAnim.speed += (multiplier * (multiplier / 2))/100000;

            if(cloudDivider>1)
            {
                cloudDivider -= .001f;
            }
            // Red fades by 0.01 per second and green by 0.005 per second, shifting the sky toward
            // blue as the run goes on.
            Camera.main.backgroundColor -= new Color(Time.deltaTime * .01f, Time.deltaTime * .005f, 0);

        }
    }
    public void BackButton()
    {
        // Leaving sets the intro to play the next time this scene starts. RestartButton clears the
        // flag so a reload skips it.
        runIntro = true;
        if (CreditsScene.gameType == "Juicehead")
        {
            if (!MiniGamesScene.miniGamesMode)
            {
                Application.LoadLevel("JuiceChallengeScene");
            }
            else
            {
                Application.LoadLevel("MiniGamesScene");
            }
        }
        else
        {
            if (!askForReview)
            {
                Application.LoadLevel("SpeedRailMenu");
            }
            else
            {
                askForReview = false;
                // A pending review request sends the player to the question scene once and clears
                // the flag.
                Application.LoadLevel("QuickQuestion2");
            }
            
        }
        
    }
    public void RestartButton()
    {
        runIntro = false;
        introAnim.gameObject.SetActive(false);
        Application.LoadLevel(Application.loadedLevel);
    }

}
