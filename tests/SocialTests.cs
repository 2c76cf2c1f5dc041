/*
 * Tests the FB sign-in and sharing flow through `FBHolder`. The test loads the main scene, logs
 * in, posts and invites, and reads each call it made from `FB.sent`. Login state decides which
 * menus are shown, and the posts are built from the blender lid's juice fields.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 19: social sharing through the sign-in stand-in.</summary>
public class SocialTests : GameTest
{
    FBHolder social;

    /// <summary>
    /// The menu is turned on before the load so the test can see that entering the scene hides it.
    /// </summary>
    void BuildSocial()
    {
        social = Wire(Add<FBHolder>());
        social.UIFBIsLoggedIn.SetActive(true);
        social.UIFBAvatar.AddComponent<Image>();
        social.UIFBUserName.AddComponent<Text>();
        social.blenderLid = Wire(Add<BlenderLid>());
    }

    [Fact]
    public void LoginShowsTheUserAndSharingPostsTheJuice()
    {
        Load("MainScene", BuildSocial);
        Assert.False(social.UIFBIsLoggedIn.activeSelf);
        Application.LoadLevel("MainScene");
        // Entering the scene once initialises FB exactly once, and sharing before login sends
        // nothing.
        Assert.Equal(1, FB.initCount);
        social.ShareDirect();
        Assert.Empty(FB.sent);

        social.FBLogin();
        Assert.True(social.tempLogin.activeSelf && social.UIFBIsLoggedIn.activeSelf);
        Assert.Equal(128, social.UIFBAvatar.GetComponent<Image>().sprite.texture.width);
        Assert.Equal("Hello, Robin!", social.UIFBUserName.GetComponent<Text>().text);

        // A total mass of 7 appears as 1.75L in the post, a quarter of the mass, followed by the
        // juice's name and its ingredient lines.
        social.blenderLid.totalMass = 7;
        social.blenderLid.juiceName.text = "Apple-Strawberry Juice";
        social.blenderLid.consistsOfString = "Apple: 50%, \nStrawberry: 50%, \n";
        social.ShareWithFriends();
        string post = FB.sent[0]["linkName"];
        Assert.StartsWith("I made a 1.75L Apple-Strawberry Juice while playing ", post);
        Assert.EndsWith("!\n\nApple: 50%, \nStrawberry: 50%, \n", post);
        social.InviteFriends();
        Assert.Equal(("AppRequest", "This game is awesome, join me now!"), (FB.sent[1]["call"], FB.sent[1]["message"]));
        social.ShareDirect();
        Assert.Contains("/" + FB.AppId + "/?challenge_brag=" + FB.UserId, FB.sent[2]["link"]);

        // Going back hides both the temporary login panel and the logged-in menu.
        social.BackButton();
        Assert.False(social.UIFBIsLoggedIn.activeSelf || social.tempLogin.activeSelf);
    }

    [Fact]
    public void AFailedLoginKeepsTheMenuHidden()
    {
        FB.refuseLogin = true;
        Load("MainScene", BuildSocial);
        // Even with the menu turned on, a refused login hides it and leaves the user name empty.
        social.UIFBIsLoggedIn.SetActive(true);
        social.FBLogin();
        Assert.False(social.UIFBIsLoggedIn.activeSelf);
        Assert.Equal(string.Empty, social.UIFBUserName.GetComponent<Text>().text);
    }
}
