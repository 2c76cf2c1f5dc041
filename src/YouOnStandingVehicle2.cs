/*
 * Runs a fuel-limited flight round. One finger steers the rider and cuts the engine; two fingers
 * thrust while fuel lasts. Height is read from the y position, and the best height becomes the
 * score. Once the rider first leaves the ground, FixedUpdate starts repeating spawners for clouds,
 * fuel cans and birds around the player. Death, whether from running out of fuel or from a caller
 * with its own reason, detaches the vehicle, shows the reason and medal, and updates the high
 * score and the counters for rewards and the review prompt. It then saves through the component
 * Start looked up.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class YouOnStandingVehicle2 : MonoBehaviour
{
    public SpriteRenderer body, bodyShadow;
    public Rigidbody2D rb2d;
    bool inAir;
    public GameObject[] clouds;
    bool makeClouds;
    public Animator anim;
    float meters;
    public float maxMeters;
    public Text metersText;
    float fuel;
    float maxFuel = 5;
    float fuelLoss = .005f;
    public Text fuelText;
    public Slider fuelSlider;
    public GameObject fuelCan;
    public GameObject bird;
    public bool dead;
    public Animator panelAnim;
    public bool canTouch;
    public Text maxMetersText, reasonText, scoreText;
    public Transform standingVehicle;
    public bool scoreSet;

    public static float highScore, miniGamesHighScore;
    public GameObject newHighScoreText;

    public static bool runStandingVehicleIntro = true;

    public static float gold = 300f, silver = 100f, bronze = 50f;

    public GameObject bronzeMedal, silverMedal, goldMedal;

    float randomFloat1, randomFloat2, randomFloat3;

    public AudioSource audioSource;

    bool engineOn;

    public StandingVehiclePanel standingVehiclePanel;

    public AudioSource screamAudio, coinAudio;

    public GameObject diamondText, diamondButton;
    public GameObject medals;
    public AudioClip diamondClip;

    DataPersistence dataPersistence;
    public static bool askForReview;
    HASData HASData;

    // Use this for initialization
    void Start()
    {
        // The save component found here decides how Death saves: DataPersistence when entered from
        // the main menu, otherwise HASData unless the game type is Juicehead. If neither is found,
        // nothing is saved.
        if(MainMenuScene.mainMenuLoaded)
        {
            dataPersistence = GameObject.FindGameObjectWithTag("DataPersistence").GetComponent<DataPersistence>();
        }
        else if(CreditsScene.gameType !="Juicehead")
        {
            HASData = GameObject.FindGameObjectWithTag("DataPersistence").GetComponent<HASData>();
        }
        if (!MiniGamesScene.miniGamesMode)
        {
            // Colours go on the renderers' materials here, unlike the Image colours used by the
            // scooter.
            body.material.color = StandingVehicleInStore.bodyColor;
            bodyShadow.material.color = StandingVehicleInStore.bodyShadowColor;
        }
        else
        {
            GetRandomFloats();
            body.material.color = new Color(randomFloat1, randomFloat2, randomFloat3);
            bodyShadow.material.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
        }
        // Each round starts with a full tank of 5.
        fuel = maxFuel;
        if (runStandingVehicleIntro)
        {
            
            panelAnim.SetBool("RunIntro", true);
        }
        else
        {
            canTouch = true;

            // The restart path skips the panel intro and allows control at once.
            standingVehiclePanel.PlayAudioAfterDeath();

        }
    }

    void GetRandomFloats()
    {
        randomFloat1 = Random.Range(0f, 1f);
        randomFloat2 = Random.Range(0f, 1f);
        randomFloat3 = Random.Range(0f, 1f);
    }

    public void AdCompleted()
    {
        YouOnCycle.totalDiamonds++;
        // Claiming a diamond resets the shared death counter. The button then needs another 15 or
        // more deaths to reappear.
        YouOnCycle.diamondCount = 0;
        diamondText.SetActive(true);
        diamondButton.SetActive(false);
        medals.SetActive(false);
        audioSource.clip = diamondClip;
        audioSource.loop = false;
        audioSource.Play();
        if (MainMenuScene.mainMenuLoaded)
        {
            dataPersistence.SaveGame();
        }

    }

    // Update is called once per frame
    void Update()
    {

        if (canTouch)
        {


            foreach (Touch t in Input.touches)
            {
                float touchX = -7.5f + 15f * t.position.x / Screen.width;
                // Steering and thrust depend on the total touch count, but both run inside the
                // per-touch loop. Each touch therefore applies its effect again in the same frame.
                if (Input.touchCount == 1)
                {
                    if (touchX < 0)
                    {
                        // A single touch turns 4 degrees per frame and always shuts off a running
                        // engine, so steering and thrusting never overlap.
                        transform.Rotate(0, 0, 4);
                    }
                    else if (touchX > 0)
                    {
                        transform.Rotate(0, 0, -4);
                    }
                    if (engineOn)
                    {
                        anim.SetBool("EngineOn", false);
                        audioSource.Stop();
                        engineOn = false;
                    }
                }
                else if (Input.touchCount == 2)
                {

                    if (!inAir)
                    {
                        rb2d.isKinematic = false;
                        inAir = true;
                    }

                    // Thrust is added only while upward speed is below 5, which caps the climb
                    // rate. Each touch costs 0.005 fuel per frame. With two touches that is 0.01
                    // per frame, so a full tank of 5 lasts about 500 thrusting frames.
                    if (rb2d.velocity.y < 5f && fuel > 0)
                    {
                        if (!engineOn)
                        {
                            anim.SetBool("EngineOn", true);
                            audioSource.Play();
                            engineOn = true;
                        }
                        rb2d.AddForce(transform.up * 5f);
                        fuel -= fuelLoss;
                        fuelSlider.value = fuel / maxFuel;

                    }
                }
                // Lifting any finger stops the engine sound and animation, even if two touches
                // remain for the next frame.
                if (t.phase == TouchPhase.Ended)
                {
                    if (engineOn)
                    {
                        anim.SetBool("EngineOn", false);
                        audioSource.Stop();
                        engineOn = false;
                    }
                }
            }
        }
        // Height is the y position plus a 1.45 offset.
        meters = transform.position.y + 1.45f;

        // The best height stops updating once scoreSet is true, which freezes the score when fuel
        // runs out.
        if (meters > maxMeters && !scoreSet)
        {
            maxMeters = meters;
        }
        metersText.text = "Current: " + System.Math.Round(meters, 1) + " m";
        maxMetersText.text = "Max: " + System.Math.Round(maxMeters, 1) + " m";
        fuelText.text = "Fuel: " + System.Math.Round(fuel, 1) + " L";


        // The dead check makes this death fire only once, because fuel stays at or below zero on
        // later frames.
        if (fuel <= 0 && !dead)
        {

            scoreSet = true;
            Death("Out of fuel!", Color.gray);
        }
    }

    private void FixedUpdate()
    {
        // makeClouds guards the InvokeRepeating calls so the three spawners start only once, on
        // the first physics step after takeoff. Clouds and birds start after 1 second and repeat
        // every second; fuel starts after 5 seconds and repeats every 5 seconds.
        if (inAir && !makeClouds)
        {
            InvokeRepeating("MakeCloud", 1f, 1f);
            InvokeRepeating("MakeFuel", 5f, 5f);
            InvokeRepeating("MakeBird", 1f, 1f);
            makeClouds = true;
        }
    }
    void MakeCloud()
    {
        // One sprite index (0 to 7, so clouds needs at least eight entries) and one random offset
        // are shared by all four clouds.
        int randomCloud = Random.Range(0, 8);
        float randomY = Random.Range(-5f, 5f);
        // Four clouds surround the player: right at x+12, above at y+10, left at x-12 and below at
        // y-10, all 5 units further along z. The shared random value is the vertical offset for
        // the side clouds and the horizontal offset for the top and bottom ones. Each cloud gets
        // its own scale between 0.5 and 2.
        GameObject newCloud = Instantiate(clouds[randomCloud], transform.position
            + new Vector3(12, randomY, 5), Quaternion.identity) as GameObject;
        newCloud.transform.localScale = Vector2.one * Random.Range(.5f, 2f);
        newCloud = Instantiate(clouds[randomCloud], transform.position +
            new Vector3(randomY, 10, 5), Quaternion.identity) as GameObject;
        newCloud.transform.localScale = Vector2.one * Random.Range(.5f, 2f);
        newCloud = Instantiate(clouds[randomCloud], transform.position + new
            Vector3(-12, randomY, 5), Quaternion.identity) as GameObject;
        newCloud.transform.localScale = Vector2.one * Random.Range(.5f, 2f);
        newCloud = Instantiate(clouds[randomCloud], transform.position +
        new Vector3(randomY, -10, 5), Quaternion.identity
        ) as GameObject;
        newCloud.transform.localScale = Vector2.one * Random.Range(.5f, 2f);
    }
    void MakeFuel()
    {
        float randomY = Random.Range(-5f, 5f);


        // Fuel cans appear 10 units above the player, shifted up to 5 units left or right.
        Instantiate(fuelCan, transform.position
            + new Vector3(randomY, 10, 0), Quaternion.identity);
    }

    public void FuelCan()
    {
        // Adds one litre but never goes past the tank size. For example, 3.2 becomes 4.2, while
        // 4.5 becomes 5.
        if (fuel + 1f < maxFuel)
        {
            fuel += 1f;
        }
        else
        {
            fuel = maxFuel;
        }
        fuelSlider.value = fuel / maxFuel;
    }

    void MakeBird()
    {
        // Each bird gets its own height, 0 to 30 units above the player.
        float randomY = Random.Range(0f, 30f);
        float randomY2 = Random.Range(0f, 30f);
        GameObject leftBird = Instantiate(bird, transform.position
            + new Vector3(-10, randomY, 0), Quaternion.identity) as GameObject;
        // The left bird starts 10 units left of the player and is turned 180 degrees about y to
        // face its flight. Both birds fly toward the player's column at 3 units per second.
        leftBird.transform.Rotate(0, 180, 0);
        leftBird.GetComponent<Rigidbody2D>().velocity = new Vector3(3, 0, 0);

        GameObject rightBird = Instantiate(bird, transform.position +
            new Vector3(10, randomY2, 0), Quaternion.identity) as GameObject;

        rightBird.GetComponent<Rigidbody2D>().velocity = new Vector3(-3, 0, 0);
    }

    public void TestButton()
    {
        // Reloads the scene without touching the intro flag, so the intro runs or not as it did
        // last time.
        Application.LoadLevel(Application.loadedLevel);
    }
    public void RestartButton()
    {
        runStandingVehicleIntro = false;
        Application.LoadLevel(Application.loadedLevel);
    }

    public void BackButton()
    {
        // For a game type other than Juicehead or Ronnie Rocket, this only resets the intro flag
        // and loads nothing.
        runStandingVehicleIntro = true;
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
        else if(CreditsScene.gameType == "Ronnie Rocket")
        {
            if (!askForReview)
            {
                Application.LoadLevel("RonnieRocketMenu");
            }
            else
            {
                askForReview = false;
                Application.LoadLevel("QuickQuestion2");
            }
        }
        
    }

    public void CoinSound()
    {
        coinAudio.Play();
    }

    public void Death(string reason, Color reasonColor)
    {
        screamAudio.Play();
        audioSource.Stop();
        anim.SetTrigger("Dead");
        // Making the vehicle dynamic and unparenting it lets it fall on its own, separate from the
        // rider.
        standingVehicle.GetComponent<Rigidbody2D>().isKinematic = false;
        standingVehicle.parent = null;
        dead = true;
        panelAnim.SetBool("Dead", true);
        canTouch = false;
        reasonText.color = reasonColor;
        reasonText.text = reason;
        // Moves the rider to layer 8, so collisions now follow that layer's physics settings.
        gameObject.layer = 8;
        // The score is the best height reached, not the height at death.
        scoreText.text = "Score: " + System.Math.Round(maxMeters, 1) + " m";

        YouOnCycle.diamondCount++;
        if (YouOnCycle.diamondCount > 14 && YouOnCycle.totalDiamonds < 10 && CreditsScene.gameType == "Juicehead")
        {
            diamondButton.SetActive(true);
        }
        // The review prompt needs exactly 30 deaths and applies only to the Ronnie Rocket game
        // type.
        if (YouOnCycle.diamondCount == 30 && CreditsScene.gameType == "Ronnie Rocket" )
        {
            askForReview = true;
        }
        if (!MiniGamesScene.miniGamesMode)
        {
            if (maxMeters > highScore)
            {
                highScore = maxMeters;
                newHighScoreText.SetActive(true);
            }
        }
        else
        {
            if (maxMeters > miniGamesHighScore)
            {
                miniGamesHighScore = maxMeters;
                newHighScoreText.SetActive(true);
            }
        }

        // Thresholds here are 300, 100 and 50 m, and only the highest medal reached is shown.
        if (maxMeters >= gold)
        {
            goldMedal.SetActive(true);
        }
        else if (maxMeters >= silver)
        {
            silverMedal.SetActive(true);
        }
        else if (maxMeters >= bronze)
        {
            bronzeMedal.SetActive(true);
        }



        if (MainMenuScene.mainMenuLoaded)
        {
            dataPersistence.SaveGame();
        }
        else if(CreditsScene.gameType != "Juicehead")
        {
            HASData.SaveGame();
        }
    }
}
