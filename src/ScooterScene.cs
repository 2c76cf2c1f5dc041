/*
 * At Start, takes the world positions of the LL and UR markers and spawns one random stone prefab
 * at a random point in the rectangle between them.
 */
using UnityEngine;

public class ScooterScene : MonoBehaviour {
    public Transform LL;
    public Transform UR;
    public GameObject[] stones;
    public Transform sand;
    public Vector2 LLWorld;
    public Vector2 URWorld;

    void Start() {
        // TransformPoint of the origin gives the marker's world position.
        LLWorld = LL.TransformPoint(Vector2.zero);
        URWorld = UR.TransformPoint(Vector2.zero);

        // The integer form of Random.Range excludes the maximum, so i runs from 0 to 9 and stones
        // needs at least 10 entries.
        int i = Random.Range(0, 10);
        Instantiate(stones[i], new Vector2(Random.Range(LLWorld.x, URWorld.x), Random.Range(LLWorld.y, URWorld.y)), Quaternion.identity);
    }
}
