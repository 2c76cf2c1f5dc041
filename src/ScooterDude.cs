/*
 * Drives a scooter customer in the selling scene and hands control along a queue of customers.
 * Start either animates this customer in, when SellingScene.scooterComing is set, or moves
 * straight to CheckWhosNext. CheckWhosNext ends the day when BlenderLid.juiceList is empty. While
 * sellingScene.numberOfScooters is above 1, it brings the next scooter with new colors, a new time
 * and new fruits. After that it brings the wheelchair customer if one is coming, and otherwise
 * passes control to WheelchairDude.CheckWhosNext. The colors use nine random draws, and each
 * shadow is 0.15 darker per channel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScooterDude : MonoBehaviour {
    public Button sellButton;
    public Transform typeParent;
    public SellingScene sellingScene;
    /// <summary>
    /// Index into scooterTimeSlots. It starts at 0 and is increased before use, so the first
    /// follow-up customer reads slot 1.
    /// </summary>
    int currentNumber;
    public Image scooterBody;
    public Image scooterBodyShadow;
    public Image scooterBumpers;
    public Image scooterBumpersShadow;
    public Image scooterLeftArm;
    public Image scooterPants;
    public Image scooterPantsShadow;
    public Image scooterShirt;
    public Image scooterShirtShadow;
    public Image scooterShoes;
    public Image scooterShoesShadow;
    public Image scooterSkin;
    public Image scooterSkinShadow;
    public Image scooterHandle;
    public Image scooterHandleShadow;
    public Image scooterSeat;
    public Image scooterSeatShadow;
    float randomColorR;
    float randomColorG;
    float randomColorB;
    public GameObject thinkingBubble;
	public Transform startingPosition;
	public Transform startingPosition2;
	public GameObject wheelchairDude;
    public Animator anim;
    public AudioSource audioSource;

	void Start () {
        GetColors();
        if (SellingScene.scooterComing) {
			anim.SetBool("In", true);
		} else {
			CheckWhosNext();
		}
    }

    void GetRandomColor() {
        randomColorR = Random.Range(0f, 1f);
        randomColorG = Random.Range(0f, 1f);
        randomColorB = Random.Range(0f, 1f);
    }

    /// <summary>
    /// Skin is drawn twice, and the second draw is the one that stays. The left arm copies the skin
    /// shadow, so it must be set after both skin draws.
    /// </summary>
    void GetColors() {
        GetRandomColor();
        scooterBody.color = new Color(randomColorR, randomColorG, randomColorB);
        // A channel below 0.15 goes negative; for example, 0.1 gives -0.05.
        scooterBodyShadow.color = new Color(randomColorR - 0.15f, randomColorG - 0.15f, randomColorB - 0.15f);

        GetRandomColor();
        scooterBumpers.color = new Color(randomColorR, randomColorG, randomColorB);
        scooterBumpersShadow.color = new Color(randomColorR - 0.15f, randomColorG - 0.15f, randomColorB - 0.15f);

        GetRandomColor();
        scooterSkin.color = new Color(randomColorR, randomColorG, randomColorB);
        scooterSkinShadow.color = new Color(randomColorR - 0.15f, randomColorG - 0.15f, randomColorB - 0.15f);

        GetRandomColor();
        scooterPants.color = new Color(randomColorR, randomColorG, randomColorB);
        scooterPantsShadow.color = new Color(randomColorR - 0.15f, randomColorG - 0.15f, randomColorB - 0.15f);

        GetRandomColor();
        scooterShirt.color = new Color(randomColorR, randomColorG, randomColorB);
        scooterShirtShadow.color = new Color(randomColorR - 0.15f, randomColorG - 0.15f, randomColorB - 0.15f);

        GetRandomColor();
        scooterShoes.color = new Color(randomColorR, randomColorG, randomColorB);
        scooterShoesShadow.color = new Color(randomColorR - 0.15f, randomColorG - 0.15f, randomColorB - 0.15f);

        GetRandomColor();
        scooterSkin.color = new Color(randomColorR, randomColorG, randomColorB);
        scooterSkinShadow.color = new Color(randomColorR - 0.15f, randomColorG - 0.15f, randomColorB - 0.15f);

        GetRandomColor();
        scooterHandle.color = new Color(randomColorR, randomColorG, randomColorB);
        scooterHandleShadow.color = new Color(randomColorR - 0.15f, randomColorG - 0.15f, randomColorB - 0.15f);

        GetRandomColor();
        scooterSeat.color = new Color(randomColorR, randomColorG, randomColorB);
        scooterSeatShadow.color = new Color(randomColorR - 0.15f, randomColorG - 0.15f, randomColorB - 0.15f);

        scooterLeftArm.color = scooterSkinShadow.color;
    }

    public void TurnOnSellButton() {
        sellButton.interactable = true;
        // Moves this object under typeParent at the same moment the sell button becomes usable.
        transform.SetParent(typeParent);
        thinkingBubble.SetActive(true);
    }

    public void PlayAudio() {
        audioSource.Play();
    }

    public void StopAudio() {
        audioSource.Stop();
    }

    public void CheckWhosNext() {
        sellingScene.HideSomeText();
        sellingScene.scooterSpeechBubble.SetActive(false);
        // With no juice left, the day ends before any customer is brought in.
        if (BlenderLid.juiceList.Count == 0) {
            sellingScene.DayOver(true);
            return;
        }
        // Because the test is "> 1", a count of 3 brings two more scooters: the count drops to 2,
        // then 1, and the next call falls through.
        if (sellingScene.numberOfScooters > 1) {
			GetComponent<Animator>().SetBool("In", true);
			sellingScene.numberOfScooters--;
			currentNumber++;
			// "00" pads the slot to two digits; for example, slot 5 shows "09:05 am".
			sellingScene.timeText.text = "09:" + sellingScene.scooterTimeSlots[currentNumber].ToString("00") + " am";
			sellingScene.GetRandomFruits();
			GetColors();
		} else if (SellingScene.wheelchairComing) {
			wheelchairDude.GetComponent<Animator>().SetBool("In", true);
			sellingScene.currentType = "Wheelchair";
			sellingScene.GetNewTimeSlots();
			sellingScene.timeText.text = "10:" + sellingScene.wheelchairTimeSlots[0].ToString("00") + " am";
			sellingScene.GetRandomFruits();
		} else {
			// When neither scooters nor the wheelchair are due, the next decision is left to the
			// wheelchair customer.
			wheelchairDude.GetComponent<WheelchairDude>().CheckWhosNext();
		}
    }
}
