using UnityEngine;

public class TriggerCollector : MonoBehaviour {

	public BlenderLid blenderLid;
	public KitchenScene kitchenScene;
	public GameObject strawberry;
	public Transform fruits;

	/// <summary>
	/// Every object entering this trigger is destroyed, strawberry or not.
	/// </summary>
	void OnTriggerEnter2D (Collider2D other) {

		if (other.name.StartsWith ("Strawberry")) {
			print ("hi strawberry");
			// A strawberry dropped here no longer counts as dragged, and unless a copy already waits
			// on the shelf, a fresh one is spawned at the fixed fruit position so the supply is not lost.
			kitchenScene.draggedStrawberries--;
		}
		if (other.name.StartsWith ("Strawberry") && fruits.Find ("Strawberry") == null) {
			GameObject copyStrawberry = Instantiate (strawberry, new Vector2 (-347f, -128f), Quaternion.identity) as GameObject;
			copyStrawberry.transform.SetParent (fruits);
			// Position is set again after SetParent, which can keep world position, so the copy
			// lands at the same coordinates.
			copyStrawberry.GetComponent<RectTransform> ().position = new Vector2 (-347f, -128f);
			// The plain name lets Draggable count it and leave a copy, as its own copies do.
			copyStrawberry.name = "Strawberry";
		} 
				Destroy (other.gameObject);
	
	
	}
}
