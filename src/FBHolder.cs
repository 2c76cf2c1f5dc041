/*
 * Connects the scene to the Facebook SDK. It initializes the SDK once, logs the player in and
 * shows or hides the logged-in panel. It then fills an avatar image and a greeting from two Graph
 * API requests, each of whose callbacks retries once on error. Login runs through AuthCallback and
 * DealWithFBMenus to those requests, and juice sharing reads the linked BlenderLid.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FBHolder : MonoBehaviour {

	public GameObject UIFBIsLoggedIn;
	public GameObject UIFBAvatar;
	public GameObject UIFBUserName;
	public GameObject tempLogin;
	public BlenderLid blenderLid;
	/// <summary>
	/// Static, so it is shared by every instance and survives scene loads, keeping FB.Init to one
	/// call per run even when several FBHolder objects wake.
	/// </summary>
	public static bool FBInitCalled;
	private Dictionary<string, string> profile;
	/// <summary>
	/// Each flag allows one retry of its request and is never cleared, so any later failure in this
	/// component's life is only logged.
	/// </summary>
	bool pictureRetried, userNameRetried;

	void Awake () 
	{
		if (!FBInitCalled)
		{
			FB.Init (SetInit, OnHideUnity);
			FBInitCalled = true;
		}
	}

	void SetInit() 
	{
		Debug.Log ("Facebook init done.");

		if (FB.IsLoggedIn) 
		{
			Debug.Log ("FB logged in");
		}
		else
		{
			DealWithFBMenus(false);
		}

	}

	void OnHideUnity(bool isGameShown)
	{
		if (!isGameShown) {
			// A time scale of 0 freezes time-based updates while the SDK covers the game, and 1
			// restores normal speed.
			Time.timeScale = 0;
		} else {
			Time.timeScale = 1;
		}
	}

	public void FBLogin() {
		tempLogin.SetActive(true);
		FB.Login ("email", AuthCallback);
	}

	void AuthCallback(FBResult result) {
		if (FB.IsLoggedIn) {
			Debug.Log ("FB login worked");
			DealWithFBMenus(true);
		} else {
			Debug.Log ("FB login failed");			
			DealWithFBMenus (false);
		}
	}

	void DealWithFBMenus(bool isLoggedIn) {
		if (FB.IsLoggedIn) {
			UIFBIsLoggedIn.SetActive(true);

			// Reqest player info and profile picture
			FB.API (Util.GetPictureURL ("me", 128, 128), Facebook.HttpMethod.GET, DealWithProfilePicture);
			FB.API ("/me?fields=id,first_name", Facebook.HttpMethod.GET, DealWithUserName);
		}
		else{
			UIFBIsLoggedIn.SetActive(false);
		}
	}

	void DealWithProfilePicture(FBResult result) {
		if (result.Error != null) {
			Debug.Log ("problem with getting profile picture");
			// On a first error the same request is sent once more; the avatar changes only on success.
			if (pictureRetried) return;
			pictureRetried = true;
			FB.API (Util.GetPictureURL ("me", 128, 128), Facebook.HttpMethod.GET, DealWithProfilePicture);
			return;
		}

		Image UIFBAvatarImage = UIFBAvatar.GetComponent<Image>();
		// The sprite takes a 128 by 128 rect from the texture's bottom-left corner, with its pivot
		// there too, so the returned texture must be at least that size or Sprite.Create fails.
		UIFBAvatarImage.sprite = Sprite.Create(result.Texture, new Rect(0, 0, 128, 128), new Vector2 (0, 0));
	}

	void DealWithUserName(FBResult result) {
		if (result.Error != null) {
			Debug.Log ("problem with getting profile picture");
			if (userNameRetried) return;
			userNameRetried = true;
			FB.API ("/me?fields=id,first_name", Facebook.HttpMethod.GET, DealWithUserName);
			return;
		}

		profile = Util.DeserializeJSONProfile(result.Text);

		Text UIFBTextMessage = UIFBUserName.GetComponent<Text>();
		// The dictionary indexer throws if first_name is missing; a profile with first_name Ann
		// shows "Hello, Ann!".
		UIFBTextMessage.text = "Hello, " + profile ["first_name"] + "!";
		
	}

	public void ShareWithFriends() {
		// Mass is divided by 4 and rounded to two decimals, so a totalMass of 10 reads as 2.5L in
		// the link name.
		FB.Feed(
			link: "http://cytetra.com/juiceheadredirect.html",
			linkName: "I made a " + System.Math.Round(this.blenderLid.totalMass / 4f, 2) + "L " + this.blenderLid.juiceName.text + " while playing Juicehead!\n\n"+ this.blenderLid.consistsOfString,
			linkCaption: "Juicehead",
			picture: "http://cytetra.com/img/Blender192x192.png"
		);
	}

	public void InviteFriends() {
		FB.AppRequest(
			message: "This game is awesome, join me now!",
			title: "Invite your friends to join you",
			callback: null
		);
	}
		
	public void ShareDirect() {
		if (FB.IsLoggedIn) {
			FB.Feed (
				link: "http://apps.facebook.com/" + FB.AppId + "/?challenge_brag=" + (FB.IsLoggedIn ? FB.UserId : "guest"),
				linkName: "Check out this game!",
				linkCaption: "I'm playing this awesome game",
				picture: "http://seltaria.com/images/evilelf2_icon.png"
			);
		}
	}
		
	public void BackButton() {
		UIFBIsLoggedIn.SetActive(false);
		tempLogin.SetActive(false);
	}
}
