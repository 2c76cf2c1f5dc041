/*
 * Runs the kitchen where fruit goes into the blender. It blocks blending when the blender is
 * overfilled, starts the lid's blend animation and sound, shakes the blender while blending is
 * set, and sends the back and fridge buttons to other scenes. The overfill test is a 2D raycast
 * along the segment between the two fruit triggers, which the LineRenderer also draws.
 */
using UnityEngine;
using UnityEngine.UI;

public class KitchenScene : MonoBehaviour {

	public Transform fruitTrigger1;
	public Transform fruitTrigger2;
	public LineRenderer lineRenderer;
	public bool blending;
	private bool hasWiggled;
	public Transform blender;
	private float randomPos;
	private Vector3 randomVec;
	public Animator lidAnim;

	public Image drink1;
	public Image drink2;
	public Image drink3;
	public Image drink4;
	public Image drink5;
	public Image drink6;
	public Image drink7;
	public Image drink8;

	public GameObject strawberry;
	public GameObject apple;
	public GameObject watermelon;
	public GameObject lemon;
	public GameObject banana;
	public GameObject orange;
	public GameObject pineapple;
	public GameObject pear;

	public int draggedStrawberries;
	public int draggedWatermelons;
	public int draggedApples;
	public int draggedBananas;
	public int draggedLemons;
	public int draggedPears;
	public int draggedOranges;
	public int draggedPineapples;

	public Text buyFruitsText;
	public Transform fruits;
	private int numberOfActiveFruits;

	public Transform inBlender;
	public Text tooMuchFruitsText;
	public AudioSource blendAudio;

	// Use this for initialization
	void Start () {
		lineRenderer.SetPosition (0, fruitTrigger1.position);
		lineRenderer.SetPosition (1, fruitTrigger2.position);

		// Only children active in the hierarchy are counted, so inactive fruit objects do not
		// prevent the no-fruit message.
		foreach (Transform child in fruits) {
			if (child.gameObject.activeInHierarchy) {
				numberOfActiveFruits ++;
			}
		}

		if (numberOfActiveFruits == 0) {
			buyFruitsText.text = "You have no fruits to blend!\nBuy some fruits in the store first!";
		}
	}

	// Update is called once per frame
	void Update () {
		if (blending) {
			if (!hasWiggled){
				// This uses the int overload, so the offset is a whole number from -5 to 4. It is
				// added on one frame and subtracted on the next, so the blender shakes about its
				// start point while blending stays true.
				randomPos = Random.Range(-5, 5);
				randomVec = new Vector3(randomPos, 0, 0);
				blender.position += randomVec; 
				hasWiggled = true;
			} else if (hasWiggled) {
				blender.position -= randomVec;
				hasWiggled = false;
			}
		}
	}

	public void BackButton () {
		Application.LoadLevel ("MainScene");
	}

	public void BlendButton () {

		// A hit on any 2D collider within 200 units of trigger1, towards trigger2, blocks
		// blending. Otherwise blending needs at least one child under inBlender, and the sound
		// starts 0.4 s after the lid animation.
		if (Physics2D.Raycast (fruitTrigger1.position, fruitTrigger2.position - fruitTrigger1.position, 200f)) {
			print ("cant blend");
			tooMuchFruitsText.gameObject.SetActive(true);
		} else if (inBlender.childCount > 0) {
			print ("yes blend");
			lidAnim.SetBool ("Blending", true);
			Invoke("PlayBlendAudio", 0.4f);
		}
	}

	void PlayBlendAudio (){
		blendAudio.Play ();
	}

	public void FridgeButton () {
		Application.LoadLevel ("FridgeScene");
	}

	
}
