using UnityEngine;

/// <summary>
/// Empty behaviour; the panel has no script logic of its own.
/// </summary>
public class DayOverPanel : MonoBehaviour
{
	//This script lives in the DayOverPanel.

	void Start ()
	{

	}

	void Update ()
	{

	}
}
