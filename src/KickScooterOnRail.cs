/*
 * Colours the scooter used in the rail scene once, at Start. In story mode it copies the nine
 * colours stored by KickScooterInStore.TransferColors, so the scooter looks as it did in the
 * store. In mini games mode it rolls fresh random colours the same way the store does.
 */
using UnityEngine;
using UnityEngine.UI;

public class KickScooterOnRail : MonoBehaviour {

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

	private void GetRandomFloats()
	{
		randomFloat1 = Random.Range (0.0f, 1.0f);
		randomFloat2 = Random.Range (0.0f, 1.0f);
		randomFloat3 = Random.Range (0.0f, 1.0f);
	}

	// Use this for initialization
	void Start () {
		// Both main menu buttons set MiniGamesScene.miniGamesMode. If story mode reaches this
		// scene before any TransferColors call, these copies are default colours with alpha 0.
		if (!MiniGamesScene.miniGamesMode) {
			handle.color = KickScooterInStore.handleColor;
			scooter1.color = KickScooterInStore.scooter1Color;
			scooter2.color = KickScooterInStore.scooter2Color;
			scooter3.color = KickScooterInStore.scooter3Color;
			scooter4.color = KickScooterInStore.scooter4Color;
			
			shadow1.color = KickScooterInStore.shadow1Color;
			shadow2.color = KickScooterInStore.shadow2Color;
			shadow3.color = KickScooterInStore.shadow3Color;
			shadow4.color = KickScooterInStore.shadow4Color;
		} else {
			// Here the shadows are computed from the fresh roll rather than copied, each 0.15
			// below its panel per channel.
			GetRandomFloats();
			handle.color = new Color(randomFloat1, randomFloat2, randomFloat3);
			
			GetRandomFloats();
			scooter1.color = new Color(randomFloat1, randomFloat2, randomFloat3);
			shadow1.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
			GetRandomFloats();
			scooter2.color = new Color(randomFloat1, randomFloat2, randomFloat3);
			shadow2.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
			GetRandomFloats();
			scooter3.color = new Color(randomFloat1, randomFloat2, randomFloat3);
			shadow3.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
			GetRandomFloats();
			scooter4.color = new Color(randomFloat1, randomFloat2, randomFloat3);
			shadow4.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
		}
	}

}
