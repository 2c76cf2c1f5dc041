/*
 * Runs a side-scrolling flight minigame in which holding a touch lifts the player and gravity
 * pulls it down. Birds and clouds spawn past the right edge and drift left, getting faster over
 * time. Start sizes the view from the orthographic camera, schedules the spawners, and either
 * plays a 10-second intro or starts play at once. FixedUpdate counts survived seconds as the
 * score, and Death ends the run, awards the high score and medal, and saves when the main menu was
 * loaded. The static flags runIntro and askedForReview carry over the scene reloads done by the
 * buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class YouOnCopter : MonoBehaviour {

    public Rigidbody2D rb2d;
    Camera cam;
    float height;
    float width;
    public Animator canvasAnim;
    public Animator anim;
    public GameObject bird;
    public Text reasonText;
    public static bool runIntro = true;
    public float seconds;
    public Text secondsText;
    bool playing;
    bool dead;
    public PolygonCollider2D polCol;
    public Text scoreText;
    public static float bronze = 60f;
    public static float silver = 100f;
    public static float gold = 140f;
    public Sprite[] cloudSprites;
    public GameObject cloud;
    public Transform cloudParent;
    bool cycling;
    Vector2 startPos;
    public static float highScore;
    public GameObject highScoreText;
    public GameObject bronzeMedal;
    public GameObject silverMedal;
    public GameObject goldMedal;
    public AudioSource audioSource;
    DataPersistence dataPersistence;
    public static bool askedForReview;
    public AudioClip ouch;

    void Start() {
        if (MainMenuScene.mainMenuLoaded) {
            dataPersistence = GameObject.FindGameObjectWithTag("DataPersistence").GetComponent<DataPersistence>();
        }

        cam = Camera.main;
        // World size of the view: orthographicSize 5 with aspect 1.6 gives height 10 and width 16,
        // so spawns appear at x = 8 + 3.2 = 11.2 and clouds are removed once past -11.2.
        height = 2f * cam.orthographicSize;

        width = height * cam.aspect;

        InvokeRepeating("MakeCloud", 0.2f, 0.8f);
        InvokeRepeating("DeleteClouds", 8f, 8f);

       

        startPos = transform.position;



        for (int i = 0; i < 10; i++) {
            GameObject g = Instantiate(cloud, new Vector3(Random.Range(-width / 2f, width / 2f), Random.Range(-height / 2f, height / 2f), 6f), Quaternion.identity) as GameObject;
            g.transform.SetParent(cloudParent);
            g.transform.localScale = Vector2.one * Random.Range(0.5f, 2f);
            // The int overload of Random.Range excludes its maximum, so indices run from 0 to 7
            // and cloudSprites needs at least eight entries.
            g.GetComponent<SpriteRenderer>().sprite = cloudSprites[Random.Range(0, 8)];
            // velMultiplier is still 1 here, because its field initializer runs before Start even
            // though it is declared further down.
            g.GetComponent<Rigidbody2D>().velocity = Vector2.left * 2.5f * velMultiplier;
        }

        if (runIntro) {
            InvokeRepeating("MakeBird", 10f, 1f);
            Invoke("LetsPlay", 10f);
            canvasAnim.SetTrigger("RunIntro");            
        } else {
            InvokeRepeating("MakeBird", 0f, 1f);
            LetsPlay();
        }        
    }

    void NotKinematic() {
        rb2d.isKinematic = false;
    }

    void DeleteClouds() {
        foreach (Transform child in cloudParent) {
            if (child.position.x < -width / 2f - width / 5f) {
                Destroy(child.gameObject);
            }
        }
    }

    float velMultiplier = 1f;

    void MakeBird() {
        GameObject g = Instantiate(bird, new Vector2(width / 2f + width / 5f, Random.Range(-height / 2f, height / 2f)), Quaternion.identity) as GameObject;
        g.GetComponent<Rigidbody2D>().velocity = Vector2.left * 5f * velMultiplier;
        // Each bird speeds up later birds and clouds by 0.01; after 100 birds the multiplier is 2
        // and birds move at 10 units per second.
        velMultiplier += 0.01f;
    }

    void MakeCloud() {
        GameObject g = Instantiate(cloud, new Vector3(width / 2f + width / 5f, Random.Range(-height / 2f, height / 2f), 6f), Quaternion.identity) as GameObject;
        g.transform.SetParent(cloudParent);
        g.transform.localScale = Vector2.one * Random.Range(0.5f, 2f);
        g.GetComponent<SpriteRenderer>().sprite = cloudSprites[Random.Range(0, 8)];
        g.GetComponent<Rigidbody2D>().velocity = Vector2.left * 2.5f * velMultiplier;
    }


    public void RestartButton() {
        // The flag is static, so the reloaded scene skips the intro and starts play at once.
        runIntro = false;
        Application.LoadLevel(Application.loadedLevel);
    }

    public void BackButton() {
        // The first back press in a run of the app goes to QuickQuestion2; later presses return to
        // the minigames menu with the intro re-armed.
        if (!askedForReview) {
            askedForReview = true;
            Application.LoadLevel("QuickQuestion2");
        } else {
            runIntro = true;
            Application.LoadLevel("MiniGamesScene");
        }
    }

    public void Death(string reason) {
        dead = true;
        canvasAnim.SetTrigger("EndOfFlight");
        reasonText.text = reason;
        polCol.enabled = false;
        scoreText.text = "Score: " + System.Math.Round(seconds, 1) + " seconds";
        if (seconds > highScore) {
            highScore = seconds;
            highScoreText.SetActive(true);
        }
        // Medals use strict comparisons: exactly 100 seconds is not above silver, so it earns
        // bronze, and gold needs more than 140.
        if (seconds > gold) {
            goldMedal.SetActive(true);
        } else if (seconds > silver) {
            silverMedal.SetActive(true);
        } else if (seconds > bronze) {
            bronzeMedal.SetActive(true);
        }
        // The same source plays the cycling sound, so here it is switched to the ouch clip, played
        // once without looping.
        audioSource.loop = false;
        audioSource.clip = ouch;
        audioSource.Play();
        if (MainMenuScene.mainMenuLoaded) {
            dataPersistence.SaveGame();
        }
    }

    void LetsPlay() {
        playing = true;
    }

    void FixedUpdate() {
        if (playing) {
            if (!dead) {
                rb2d.gravityScale = 0.5f;
                // Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so seconds tracks
                // elapsed play time.
                seconds += Time.deltaTime;
                secondsText.text = "" + System.Math.Round(seconds, 1);
            }
        } else {
            // Until LetsPlay runs, the player is held at its start position with no gravity,
            // through the whole intro.
            transform.position = startPos;
            rb2d.gravityScale = 0f;
        }



        // If the player is pushed right of x = -5, the scene reloads and keeps the current
        // runIntro setting.
        if (transform.position.x > -5f) {
            print("bug");
            Application.LoadLevel(Application.loadedLevel);
        }
    }

    void Update() {
        foreach (Touch touch in Input.touches) {
            if (!dead && playing) {
                // Each held touch adds 0.2 of upward velocity per frame, so two fingers climb
                // twice as fast.
                rb2d.velocity += Vector2.up / 5f;
                if (!cycling) {
                    anim.SetBool("Cycling", true);
                    audioSource.Play();
                    cycling = true;
                }
                if (touch.phase == TouchPhase.Ended) {
                    anim.SetBool("Cycling", false);
                    audioSource.Stop();
                    cycling = false;
                }
            }
        }

        // The ceiling is at height/2 - height/7, about 3.57 for a height of 10; reaching it also
        // zeroes velocity, so climbing resumes from rest.
        if (transform.position.y > height / 2f - height / 7f) {
            transform.position = new Vector2(transform.position.x, height / 2f - height / 7f);
            rb2d.velocity = Vector2.zero;
        }
        // Falling below -height/2 - height/5, which is -7 for a height of 10, is fatal; the dead
        // check keeps Death from repeating while the body keeps falling.
        if (transform.position.y < -height / 2f - height / 5f && !dead) {
            Death("You flew too low!");
        }
    }
}
