using UnityEngine;

public class PopAWheelieCloud : MonoBehaviour {

    private YouOnCycle youOnCycle;

    void Start() {
        youOnCycle = GameObject.FindGameObjectWithTag("YouOnCycle").GetComponent<YouOnCycle>();
    }

    void Update () {
        // Off-screen cull: the threshold is a third of the screen width in pixels, compared
        // against a world x position.
        if(transform.position.x < -Screen.width / 3) {
            Destroy(gameObject);
        }

        // Zeroed every frame while dead so nothing resumes the scroll.
        if (youOnCycle.dead) { // pausing the scroll of gameObject after player has hit an obstacle
            GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        }
	}
}
