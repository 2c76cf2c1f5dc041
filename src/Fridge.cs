/*
 * Fires the ShowFridge animator trigger once when the object starts.
 */
using UnityEngine;

public class Fridge : MonoBehaviour
{
	void Start ()
	{
		GetComponent<Animator>().SetTrigger("ShowFridge");
	}

	void Update ()
	{

	}
}
