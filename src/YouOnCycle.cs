/*
 * Runs a wheelie minigame on a UI canvas. Touches on the right half of the screen spin the bicycle
 * and start the road, touches on the left half push it back, and distance grows while the road
 * moves. Start picks the save component, colors the bike from BicycleInStore statics or at random
 * in minigames mode, and spawns clouds in screen pixels. Dead ends the run: it awards the high
 * score and medal, counts deaths toward a diamond offer or a review prompt, and saves. Static
 * fields carry the intro flag, scores and diamond counts across scene reloads.
 */
using UnityEngine;
using UnityEngine.UI;

public class YouOnCycle : MonoBehaviour {

    public Image backPedal;
    public Image frontPedal;
    public Image circle;
    public Image circleShadow;
    public Image seat;
    public Image seatShadow;
    public Image pole;
    public Image poleShadow;
    public Image horn;
    public Image hornShadow;
    public Image cycleBody;
    public Image cycleBodyShadow;

    public bool grounded = true;
    public Rigidbody2D rb2d;
    public Animator wheelsAnim;
    public Animator anim;
    public Animator dirtRoadAnim;
    public static bool runCycleIntro = true;
    public Animator introAnim;
    float addVelocity;
    Vector2 startPos;
    public bool roadMoving;
    public bool canTouch;
    public Text metersText;
    public float meters;
    public bool dead;
    public static float gold = 50f;
    public static float silver = 30f;
    public static float bronze = 15f;
    public Text scoreText;
    public GameObject highScoreText;
    public static float highScore;
    public static float miniGamesHighScore;
    public GameObject bronzeMedal;
    public GameObject silverMedal;
    public GameObject goldMedal;
    float randomFloat1;
    float randomFloat2;
    float randomFloat3;
    public GameObject cloud;
    public Sprite[] cloudSprites;
    public Transform clouds;

    public AudioSource audioSource;
    public AudioSource continuousAudio;
    bool cycling;

    public GameObject diamondButton;
    public static int totalDiamonds;
    public static int diamondCount;
    public GameObject diamondText;

    public GameObject medals;
    public AudioClip diamondClip;

    void MakeCloud() {
        if (!dead) {
            // Coordinates are screen pixels: on a 1080-wide screen, Screen.width / 3 is the
            // integer 360, so clouds start at x = 1440, and the int Random.Range gives a y from 0
            // to Screen.height - 1.
            GameObject g = Instantiate(cloud, new Vector2(Screen.width + Screen.width / 3, Random.Range(0, Screen.height)), Quaternion.identity) as GameObject;
            g.transform.SetParent(clouds);
            g.transform.localScale = Vector2.one * Random.Range(0.1f, 1f);
            g.GetComponent<Image>().sprite = cloudSprites[Random.Range(0, 8)];
            // The leftward speed is a fifth of Screen.width per second, for example 216 when the
            // width is 1080.
            g.GetComponent<Rigidbody2D>().velocity = Vector2.left * Screen.width / 5f;
        }
    }

    DataPersistence dataPersistence;
    HASData HASData;

    void Start() {
        // The save target is DataPersistence when the main menu was loaded, otherwise HASData on
        // the same tagged object, and none for Juicehead outside the main menu; Dead follows the
        // same split.
        if (MainMenuScene.mainMenuLoaded) {
            dataPersistence = GameObject.FindGameObjectWithTag("DataPersistence").GetComponent<DataPersistence>();
        } else {
            if (CreditsScene.gameType != "Juicehead") {
                HASData = GameObject.FindGameObjectWithTag("DataPersistence").GetComponent<HASData>();
            }
        }

        InvokeRepeating("MakeCloud", 0f, 1f);

        if (runCycleIntro) {
            introAnim.SetBool("RunIntro", true);
        } else {
            // Without the intro, touches are accepted at once; with it, canTouch stays false here.
            canTouch = true;
        }

        // Store colors apply outside minigames mode; in minigames mode every part is rerolled, and
        // the pedals get no shadow.
        if (!MiniGamesScene.miniGamesMode) {
            backPedal.color = BicycleInStore.frontPedalColor;
            frontPedal.color = BicycleInStore.frontPedalColor;
            circle.color = BicycleInStore.circleColor;
            circleShadow.color = BicycleInStore.circleShadowColor;
            seat.color = BicycleInStore.seatColor;
            seatShadow.color = BicycleInStore.seatShadowColor;
            pole.color = BicycleInStore.poleColor;
            poleShadow.color = BicycleInStore.poleShadowColor;
            horn.color = BicycleInStore.hornColor;
            hornShadow.color = BicycleInStore.hornShadowColor;
            cycleBody.color = BicycleInStore.bodyColor;
            cycleBodyShadow.color = BicycleInStore.bodyShadowColor;
        } else {

            GetRandomFloats();
            backPedal.color = new Color(randomFloat1, randomFloat2, randomFloat3);

            GetRandomFloats();
            frontPedal.color = new Color(randomFloat1, randomFloat2, randomFloat3);

            GetRandomFloats();
            circle.color = new Color(randomFloat1, randomFloat2, randomFloat3);
            circleShadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);

            GetRandomFloats();
            seat.color = new Color(randomFloat1, randomFloat2, randomFloat3);
            seatShadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);

            GetRandomFloats();
            pole.color = new Color(randomFloat1, randomFloat2, randomFloat3);
            poleShadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);

            GetRandomFloats();
            horn.color = new Color(randomFloat1, randomFloat2, randomFloat3);
            hornShadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);

            GetRandomFloats();
            cycleBody.color = new Color(randomFloat1, randomFloat2, randomFloat3);
            cycleBodyShadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
        }

        startPos = transform.position;
        wheelsAnim.SetBool("WheelsCycling", true);
        dirtRoadAnim.SetBool("MoveRoad", true);
        // Integer division: a screen 1920 pixels high gives a gravity scale of 384, in step with
        // the pixel-sized canvas.
        rb2d.gravityScale = Screen.height / 5;
        print(highScore);
    }

    void GetRandomFloats() {
        randomFloat1 = Random.Range(0f, 1f);
        randomFloat2 = Random.Range(0f, 1f);
        randomFloat3 = Random.Range(0f, 1f);
    }

    void Update() {
        if (canTouch) {
            foreach (Touch touch in Input.touches) {
                // Maps touch x onto -7.5 to 7.5: x = 810 on a 1080-wide screen gives -7.5 + 15 ×
                // 0.75 = 3.75, which is the right half and pedals.
                float realPos = -7.5f + 15f * touch.position.x / Screen.width;
                if (realPos > 0f) {
                    if (!cycling) {
                        anim.SetBool("YouCycling", true);
                        audioSource.Play();
                        cycling = true;
                    }
                    // The spin added per frame for each touch grows with addVelocity; after 10 s
                    // of road movement, each frame adds 28.
                    rb2d.angularVelocity += 8f + addVelocity;
                    if (!roadMoving) {
                        roadMoving = true;
                    }
                    // grounded is cleared on the first pedaling frame, and the touch-end check
                    // that stops the animation and sound runs only once grounded is already false.
                    if (grounded) {
                        grounded = false;
                    } else if (touch.phase == TouchPhase.Ended) {
                        anim.SetBool("YouCycling", false);
                        audioSource.Stop();
                        cycling = false;
                    }
                } else {
                    // rotation.z is a quaternion component, equal to sin of half the angle for a
                    // pure z rotation, so 0.6 is about 74 degrees; left-half touches push back
                    // only below that.
                    if (transform.rotation.z < 0.6f) {
                        rb2d.angularVelocity -= 8f;
                    }
                }
            }
        }

        // Pins the bike to its start x every frame, so only its height and rotation change.
        if (transform.position.x != startPos.x) {
            transform.position = new Vector3(startPos.x, transform.position.y, transform.position.z);
        }
    }

    void FixedUpdate() {
        if (roadMoving) {
            // Runs once the first pedal sets roadMoving: distance and the spin bonus accumulate
            // each fixed step, at 1 m and 2 per second.
            addVelocity += Time.deltaTime * 2f;
            meters += Time.deltaTime;
            metersText.text = System.Math.Round(meters, 1) + " m";
            wheelsAnim.SetBool("WheelsCycling", true);
            dirtRoadAnim.SetBool("MoveRoad", true);
        } else {
            // The animations stop only once the bike is dead; before the first pedal they keep
            // playing as Start left them.
            if (dead) {
                wheelsAnim.SetBool("WheelsCycling", false);
                dirtRoadAnim.SetBool("MoveRoad", false);
            }
        }
    }

    public void AdCompleted() {
        // Reward path: hides the medals, adds one diamond, resets the death counter so the next
        // offer needs another 15 deaths, and plays the diamond clip once.
        medals.SetActive(false);
        totalDiamonds++;
        diamondCount = 0;
        diamondText.SetActive(true);
        diamondButton.SetActive(false);
        audioSource.clip = diamondClip;
        audioSource.loop = false;
        audioSource.Play();        
        if (MainMenuScene.mainMenuLoaded) {
            dataPersistence.SaveGame();
        }
    }

    public static bool askForReview;

    public void Dead() {
        // diamondCount is static and counts deaths since the last reward. For Juicehead the offer
        // appears from the 15th death while fewer than 10 diamonds are held; other game types set
        // the review flag on exactly the 30th death.
        diamondCount++;
        if (diamondCount > 14 && totalDiamonds < 10 && CreditsScene.gameType == "Juicehead") {
            diamondButton.SetActive(true);
        }
        if (diamondCount == 30 && CreditsScene.gameType != "Juicehead") {
            askForReview = true;
        }
        continuousAudio.Stop();
        audioSource.Stop();
        dead = true;
        roadMoving = false;
        anim.SetTrigger("Dead");
        introAnim.SetBool("Ouch", true);
        canTouch = false;
        scoreText.text = "Score: " + System.Math.Round(meters, 1) + " m";
        // Store mode and minigames mode keep separate high scores.
        if (!MiniGamesScene.miniGamesMode) {
            if (meters > highScore) {
                highScore = meters;
                highScoreText.SetActive(true);
            }
        } else {
            if (meters > miniGamesHighScore) {
                miniGamesHighScore = meters;
                highScoreText.SetActive(true);
            }
        }
        // Medals use >=, so exactly 30 m earns silver and exactly 50 m earns gold.
        if (meters >= gold) {
            goldMedal.SetActive(true);
        } else if (meters >= silver) {
            silverMedal.SetActive(true);
        } else if (meters >= bronze) {
            bronzeMedal.SetActive(true);
        }

        if (MainMenuScene.mainMenuLoaded) {
            dataPersistence.SaveGame();
        } else {
            // Juicehead outside the main menu saves nothing.
            if (CreditsScene.gameType != "Juicehead") {
                HASData.SaveGame();
            }
        }
    }

    public void BackButton() {
        // Re-arms the intro for the next visit; a pending review prompt is used once and then
        // cleared.
        runCycleIntro = true;
        if (CreditsScene.gameType == "Juicehead") {
            if (!MiniGamesScene.miniGamesMode) {
                Application.LoadLevel("JuiceChallengeScene");
            } else {
                Application.LoadLevel("MiniGamesScene");
            }
        } else {
            if (!askForReview) {
                Application.LoadLevel("PopAWheelieMenu");
            } else {
                askForReview = false;
                Application.LoadLevel("QuickQuestion2");
            }
        }
        
    }

    public void RestartButton() {
        // Reloads without the intro, so touches work at once.
        runCycleIntro = false;
        Application.LoadLevel(Application.loadedLevel);
    }
}
