/*
 * Drag and drop for a fruit image in the kitchen. Start tags the fruit with an RGB color from its
 * name prefix and hides it when that fruit's stock in MainScene is below 1. Beginning a drag makes
 * the body kinematic, counts the drag on KitchenScene, spawns a same-named replacement while stock
 * exceeds the drag count, and renames the dragged fruit so it cannot spawn again. Ending the drag
 * hands the body back to physics, and the trigger callbacks parent it to a blender collider while
 * it overlaps one.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Draggable : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	//This script lives on the draggable image.

	public Rigidbody2D rb2d;
	private Transform canvas;
	/// <summary>
	/// An RGB triple in 0 to 1, chosen in Start by name prefix and left at zeros when no prefix
	/// matches.
	/// </summary>
	public float[] colors;

	public KitchenScene kitchenScene;
	private GameObject fruits;

	void Start ()
	{
		fruits = GameObject.FindGameObjectWithTag("Fruits");

		kitchenScene = GameObject.FindGameObjectWithTag("SceneManager").GetComponent<KitchenScene>();

		// Gravity scales with screen height, and the integer division truncates, e.g. 1080 gives
		// 60 and 1000 gives 55.
		rb2d.gravityScale = Screen.height / 18;

		// Remembers the starting parent so OnTriggerExit2D can return the fruit there. For spawned
		// copies this is the Fruits object, because it is set before their Start runs.
		canvas = transform.parent;

		colors = new float[3];

		// StartsWith lets names with extra text after the fruit name still match, and Apple does
		// not match Pineapple because the prefix must come first.
		if (gameObject.name.StartsWith("Strawberry")) {
			colors[0] = 1;
			colors[1] = 0;
			colors[2] = 0;

			if (MainScene.strawberriesInStock < 1) {
				gameObject.SetActive(false);
			}
		} else if (gameObject.name.StartsWith("Pineapple")) {
			colors[0] = 1;
			colors[1] = 1;
			colors[2] = 0;

			if (MainScene.pineapplesInStock < 1) {
				gameObject.SetActive(false);
			}
		} else if (gameObject.name.StartsWith("Apple")) {
			colors[0] = 1;
			colors[1] = 0.95f;
			colors[2] = 0.55f;

			if (MainScene.applesInStock < 1) {
				gameObject.SetActive(false);
			}
		} else if (gameObject.name.StartsWith("Banana")) {
			colors[0] = 1;
			colors[1] = 1;
			colors[2] = 0.7f;

			if (MainScene.bananasInStock < 1) {
				gameObject.SetActive(false);
			}
		} else if (gameObject.name.StartsWith("Lemon")) {
			colors[0] = 1;
			colors[1] = 1;
			colors[2] = 0;

			if (MainScene.lemonsInStock < 1) {
				gameObject.SetActive(false);
			}
		} else if (gameObject.name.StartsWith("Watermelon")) {
			colors[0] = 1;
			colors[1] = 0.47f;
			colors[2] = 0.47f;

			if (MainScene.watermelonsInStock < 1) {
				gameObject.SetActive(false);
			}
		} else if (gameObject.name.StartsWith("Pear")) {
			colors[0] = 0.6f;
			colors[1] = 1;
			colors[2] = 0.6f;

			if (MainScene.pearsInStock < 1) {
				gameObject.SetActive(false);
			}
		} else if (gameObject.name.StartsWith("Orange")) {
			colors[0] = 1;
			colors[1] = 0.64f;
			colors[2] = 0;

			if (MainScene.orangesInStock < 1) {
				gameObject.SetActive(false);
			}
		}
	}

	public void OnBeginDrag (PointerEventData eventData)
	{
		// Kinematic mode stops gravity from pulling the fruit away from the pointer while it is
		// held.
		rb2d.isKinematic = true;

		// The match is exact, so a fruit already renamed with Dragged spawns no further copy on a
		// later drag, though it still becomes kinematic.
		if (gameObject.name == "Strawberry") {
			kitchenScene.draggedStrawberries++;

			//Only instantiate a new one if the number dragged has been less than your stock
			if (MainScene.strawberriesInStock > kitchenScene.draggedStrawberries) {
				// Example with stock 3: the first and second drags leave counts 1 and 2, both
				// below 3, so copies spawn. The third drag makes the count 3 and none spawns, so
				// at most three strawberries come out.
				GameObject copy = Instantiate(kitchenScene.strawberry, gameObject.transform.position, Quaternion.identity) as GameObject;
				copy.transform.SetParent(fruits.transform);
				// The copy is given this fruit's local scale so it matches the one being dragged.
				copy.transform.localScale = new Vector3(gameObject.transform.localScale.x, gameObject.transform.localScale.y, gameObject.transform.localScale.z);
				// Keeping the plain fruit name lets the copy spawn its own replacement when it is
				// dragged.
				copy.name = gameObject.name;
			}

			//Rename it so that it can't be instantiated again
			gameObject.name = "StrawberryDragged";
		} else if (gameObject.name == "Pineapple") {
			// The remaining fruits follow the strawberry pattern, each with its own counter,
			// prefab and stock.
			kitchenScene.draggedPineapples++;

			if (MainScene.pineapplesInStock > kitchenScene.draggedPineapples) {
				GameObject copy = Instantiate(kitchenScene.pineapple, gameObject.transform.position, Quaternion.identity) as GameObject;
				copy.transform.SetParent(fruits.transform);
				copy.transform.localScale = new Vector3(gameObject.transform.localScale.x, gameObject.transform.localScale.y, gameObject.transform.localScale.z);
				copy.name = gameObject.name;
			}

			gameObject.name = "PineappleDragged";
		} else if (gameObject.name == "Apple") {
			kitchenScene.draggedApples++;

			if (MainScene.applesInStock > kitchenScene.draggedApples) {
				GameObject copy = Instantiate(kitchenScene.apple, gameObject.transform.position, Quaternion.identity) as GameObject;
				copy.transform.SetParent(fruits.transform);
				copy.transform.localScale = new Vector3(gameObject.transform.localScale.x, gameObject.transform.localScale.y, gameObject.transform.localScale.z);
				copy.name = gameObject.name;
			}

			gameObject.name = "AppleDragged";
		} else if (gameObject.name == "Banana") {
			kitchenScene.draggedBananas++;

			if (MainScene.bananasInStock > kitchenScene.draggedBananas) {
				GameObject copy = Instantiate(kitchenScene.banana, gameObject.transform.position, Quaternion.identity) as GameObject;
				copy.transform.SetParent(fruits.transform);
				copy.transform.localScale = new Vector3(gameObject.transform.localScale.x, gameObject.transform.localScale.y, gameObject.transform.localScale.z);
				copy.name = gameObject.name;
			}

			gameObject.name = "BananaDragged";
		} else if (gameObject.name == "Lemon") {
			kitchenScene.draggedLemons++;

			if (MainScene.lemonsInStock > kitchenScene.draggedLemons) {
				GameObject copy = Instantiate(kitchenScene.lemon, gameObject.transform.position, Quaternion.identity) as GameObject;
				copy.transform.SetParent(fruits.transform);
				copy.transform.localScale = new Vector3(gameObject.transform.localScale.x, gameObject.transform.localScale.y, gameObject.transform.localScale.z);
				copy.name = gameObject.name;
			}

			gameObject.name = "LemonDragged";
		} else if (gameObject.name == "Watermelon") {
			kitchenScene.draggedWatermelons++;

			if (MainScene.watermelonsInStock > kitchenScene.draggedWatermelons) {
				GameObject copy = Instantiate(kitchenScene.watermelon, gameObject.transform.position, Quaternion.identity) as GameObject;
				copy.transform.SetParent(fruits.transform);
				copy.transform.localScale = new Vector3(gameObject.transform.localScale.x, gameObject.transform.localScale.y, gameObject.transform.localScale.z);
				copy.name = gameObject.name;
			}

			gameObject.name = "WatermelonDragged";
		} else if (gameObject.name == "Pear") {
			kitchenScene.draggedPears++;

			if (MainScene.pearsInStock > kitchenScene.draggedPears) {
				GameObject copy = Instantiate(kitchenScene.pear, gameObject.transform.position, Quaternion.identity) as GameObject;
				copy.transform.SetParent(fruits.transform);
				copy.transform.localScale = new Vector3(gameObject.transform.localScale.x, gameObject.transform.localScale.y, gameObject.transform.localScale.z);
				copy.name = gameObject.name;
			}

			gameObject.name = "PearDragged";
		} else if (gameObject.name == "Orange") {
			kitchenScene.draggedOranges++;

			if (MainScene.orangesInStock > kitchenScene.draggedOranges) {
				GameObject copy = Instantiate(kitchenScene.orange, gameObject.transform.position, Quaternion.identity) as GameObject;
				copy.transform.SetParent(fruits.transform);
				copy.transform.localScale = new Vector3(gameObject.transform.localScale.x, gameObject.transform.localScale.y, gameObject.transform.localScale.z);
				copy.name = gameObject.name;
			}

			gameObject.name = "OrangeDragged";
		}
	}

	public void OnDrag (PointerEventData eventData)
	{
		// Pointer screen coordinates are written straight to the transform position, and since the
		// body is kinematic here, only the pointer moves it.
		transform.position = eventData.position;
	}

	public void OnEndDrag (PointerEventData eventData)
	{
		// Handing control back to physics lets gravity drop the fruit where it was released.
		rb2d.isKinematic = false;
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "BlenderCollider") {
			// While inside a blender collider the fruit becomes its child.
			transform.SetParent(other.transform);
		}
	}

	void OnTriggerExit2D (Collider2D other)
	{
		if (other.tag == "BlenderCollider") {
			// Leaving the blender restores the parent saved in Start.
			transform.SetParent(canvas);
		}
	}

	public void DestroyMe ()
	{
		// Destroys the whole fruit object, not only this component.
		Destroy(gameObject);
	}
}
