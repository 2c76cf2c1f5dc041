/*
 * Colours a scooter shown in the store and hands those colours to a later scene through static
 * fields. Start rolls random colours, and GetColors is public so the look can be rerolled.
 * TransferColors copies the current Image colours into the statics that KickScooterOnRail reads in
 * story mode, so it must run after the last GetColors whose look should carry over.
 */
using UnityEngine;
using UnityEngine.UI;

public class KickScooterInStore : MonoBehaviour {
	public Image handle;
	public Image scooter1;
	public Image scooter2;
	public Image scooter3;
	public Image scooter4;
	public Image shadow1;
	public Image shadow2;
	public Image shadow3;
	public Image shadow4;
	
	private float randomFloat1;
	private float randomFloat2;
	private float randomFloat3;

	/// <summary>
	/// Statics outlive scene loads. Until TransferColors runs, they hold the default Color, with
	/// every channel and alpha at 0.
	/// </summary>
	public static Color handleColor;
	public static Color scooter1Color;
	public static Color scooter2Color;
	public static Color scooter3Color;
	public static Color scooter4Color;
	public static Color shadow1Color;
	public static Color shadow2Color;
	public static Color shadow3Color;
	public static Color shadow4Color;
	
	// Use this for initialization
	void Start () {
		GetColors ();
	}
	
	public void TransferColors(){
		handleColor = handle.color;
		scooter1Color = scooter1.color;
		scooter2Color = scooter2.color;
		scooter3Color = scooter3.color;
		scooter4Color = scooter4.color;
		shadow1Color = shadow1.color;
		shadow2Color = shadow2.color;
		shadow3Color = shadow3.color;
		shadow4Color = shadow4.color;
	}
	
	private void GetRandomFloats()
	{
		randomFloat1 = Random.Range (0.0f, 1.0f);
		randomFloat2 = Random.Range (0.0f, 1.0f);
		randomFloat3 = Random.Range (0.0f, 1.0f);
	}
	
	/// <summary>
	/// The handle has no shadow. Each scooter panel and its shadow share one roll, with the shadow
	/// 0.15 darker per channel.
	/// </summary>
	public void GetColors()
	{
		GetRandomFloats ();
		handle.color = new Color (randomFloat1, randomFloat2, randomFloat3);
		
		GetRandomFloats ();
		scooter1.color = new Color (randomFloat1, randomFloat2, randomFloat3);
		shadow1.color = new Color (randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
		GetRandomFloats ();
		scooter2.color = new Color (randomFloat1, randomFloat2, randomFloat3);
		shadow2.color = new Color (randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
		GetRandomFloats ();
		scooter3.color = new Color (randomFloat1, randomFloat2, randomFloat3);
		shadow3.color = new Color (randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
		GetRandomFloats ();
		scooter4.color = new Color (randomFloat1, randomFloat2, randomFloat3);
		shadow4.color = new Color (randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);

	}
}
