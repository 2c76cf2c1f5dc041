/*
 * Tests a selling day: BuildDay creates the selling scene and five riders, chained through
 * GameObject fields from scooter to wheelchair, standing vehicle, cyclist and kick scooter. Each
 * rider's CheckWhosNext moves the scene to the next type that is still coming and sets its time
 * slot. SellButton decides the sale from the juice, the price and the rider's wants. After the
 * last rider, the day-over panel sums the sales, advances the day and saves. Juice choice and
 * price are set through the scene's button methods before each sale.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 8: a selling day, the riders coming in turn as their clips call them.</summary>
public class SellingTests : GameTest
{
    SellingScene selling;
    ScooterDude scooter;
    WheelchairDude wheelchair;
    StandingVehicle standing;
    Cyclist cyclist;
    KickScooter kick;

    /// <summary>
    /// Adds T with an Animator and fills its public fields sellingScene and sellButton by
    /// reflection. T must declare fields with exactly these names, or GetField returns null and
    /// SetValue throws.
    /// </summary>
    static T Rider<T>(SellingScene selling) where T : MonoBehaviour, new()
    {
        GameObject go = Go(typeof(T).Name);
        go.AddComponent<Animator>();
        T rider = go.AddComponent<T>();
        typeof(T).GetField("sellingScene").SetValue(rider, selling);
        typeof(T).GetField("sellButton").SetValue(rider, selling.sellButton);
        return rider;
    }

    /// <summary>
    /// Builds the day: tagged scene manager and sell button, the five riders, one Apple fruit
    /// prefab, and a Text child in each speech bubble for Reply. It also sets each rider's link to
    /// the next rider, three empty wheelchair clips, and the typing parent and thinking bubble that
    /// several riders share.
    /// </summary>
    void BuildDay()
    {
        selling = Add<SellingScene>("Selling", null, "SceneManager");
        selling.sellButton = Add<Button>("Sell", null, "SellButton");
        Go("TypeParent3", null, "TypeParent3");
        selling.scooterDude = (scooter = Rider<ScooterDude>(selling)).gameObject;
        selling.wheelchairDude = (wheelchair = Rider<WheelchairDude>(selling)).gameObject;
        selling.standingVehicle = (standing = Rider<StandingVehicle>(selling)).gameObject;
        selling.cyclist = (cyclist = Rider<Cyclist>(selling)).gameObject;
        selling.kickScooter = (kick = Rider<KickScooter>(selling)).gameObject;
        selling.fruits = new[] { Prefab("Apple", typeof(Image)) };
        Wire(selling);
        foreach (GameObject bubble in new[] { selling.scooterSpeechBubble, selling.wheelchairSpeechBubble, selling.standingVehicleSpeechBubble, selling.cyclistSpeechBubble, selling.kickScooterSpeechBubble })
            Add<Text>("Reply", bubble.transform);
        scooter.anim = scooter.GetComponent<Animator>();
        scooter.wheelchairDude = wheelchair.gameObject;
        wheelchair.standingVehicle = standing.gameObject;
        wheelchair.clips = new AudioClip[3];
        standing.cyclist = cyclist.gameObject;
        cyclist.kickScooter = kick.gameObject;
        scooter.typeParent = cyclist.typeParent = Go("TypeParent").transform;
        scooter.thinkingBubble = standing.thinkingBubble = cyclist.thinkingBubble = kick.thinkingBubble = selling.thinkingBubble;
        foreach (MonoBehaviour rider in new MonoBehaviour[] { scooter, wheelchair, standing, cyclist, kick }) Wire(rider);
    }

    /// <summary>
    /// First Text under a bubble, which holds the rider's reply.
    /// </summary>
    string Reply(GameObject bubble) => bubble.GetComponentInChildren<Text>().text;

    [Fact]
    public void ADayOfSellingToEachRiderInTurn()
    {
        MainMenuScene.mainMenuLoaded = true;
        Engine.Build(() => Persistence());
        // Two juices, apple then strawberry, with storage starting at 0 so a sale can be seen
        // raising it to 1.
        BlenderLid.juiceList.Add(Juice("Apple Juice", 1));
        BlenderLid.juiceList.Add(Juice("Strawberry Juice", 4, 0, 100));
        BlenderLid.storageSpace = 0;
        Load("SellingScene", BuildDay);
        Engine.Frame();
        Assert.Equal(("Apple Juice", "Apple 100%, ", "$1"), (selling.juiceText.text, selling.consistsOfText.text, selling.juicePriceText.text));
        // The scooter's time is 9 am with its first slot's minutes.
        Assert.Equal("09:" + selling.scooterTimeSlots[0].ToString("00") + " am", selling.timeText.text);
        Assert.True(scooter.anim.GetBool("In"));
        selling.ChangeJuiceButton();
        Assert.Equal("Strawberry Juice", selling.juiceText.text);
        selling.ChangeJuiceButton();
        Assert.Equal("Apple Juice", selling.juiceText.text);

        // Each arrow step moves the price by 0.1; XMarkButton throws away the change and
        // CheckmarkButton keeps it, which gives $0.9.
        selling.ChangeJuicePriceButton();
        selling.RightArrowButton();
        Assert.Equal("$1.1", selling.juicePriceText.text);
        selling.XMarkButton();
        Assert.Equal("$1", selling.juicePriceText.text);
        Assert.False(selling.changeJuicePrice.activeSelf);
        selling.ChangeJuicePriceButton();
        selling.LeftArrowButton();
        selling.CheckmarkButton();
        Assert.Equal("$0.9", selling.juicePriceText.text);

        // The scooter wants only apple, and gets it.
        scooter.TurnOnSellButton();
        Assert.True(selling.sellButton.interactable);
        selling.SellButton();
        Assert.False(selling.sellButton.interactable);
        // A sale adds 0.76 to scooter popularity, removes the sold apple juice so strawberry is
        // shown next, and raises storage to 1.
        Assert.Equal(("Scooters: 1.76", "Scooter Popularity +0.76", "I Love it!"), (selling.scooterPopularityText.text, selling.rightCornerText.text, Reply(selling.scooterSpeechBubble)));
        Assert.Equal(("Strawberry Juice", "Money: $4.9", "Juice sold!", 1), (selling.juiceText.text, selling.moneyText.text, selling.saleOrNotText.text, BlenderLid.storageSpace));
        Assert.Single(BlenderLid.juiceList);

        scooter.CheckWhosNext();
        Assert.Equal(("Wheelchair", "10:" + selling.wheelchairTimeSlots[0].ToString("00") + " am"), (selling.currentType, selling.timeText.text));
        Assert.False(selling.scooterSpeechBubble.activeSelf);
        Engine.Frame();
        // Twelve steps raise $0.9 to $2.1, which the wheelchair finds too expensive: no sale,
        // money stays 4.9 and the strawberry mass stays 4.
        for (int i = 0; i < 12; i++) selling.RightArrowButton();
        wheelchair.TurnOnSellButton();
        selling.SellButton();
        Assert.Equal(("No sale.", "Too expensive!", 100f, 4.9f), (selling.saleOrNotText.text, Reply(selling.wheelchairSpeechBubble), SellingScene.wheelchairPopularity, MainScene.money));
        Assert.Equal(4, BlenderLid.juiceList[0].juiceMass);

        wheelchair.CheckWhosNext();
        Assert.Equal("11:" + selling.standingVehicleTimeSlots[0].ToString("00") + " am", selling.timeText.text);
        // Twelve steps back bring the price to $0.9 again.
        for (int i = 0; i < 12; i++) selling.LeftArrowButton();
        // The standing vehicle wants only apple and gets strawberry: 76 less the missing 100 points.
        selling.SellButton();
        Assert.Equal(("Don't like it.", 76f), (Reply(selling.standingVehicleSpeechBubble), SellingScene.standingVehiclePopularity));
        standing.CheckWhosNext();
        Assert.Equal(("Cyclist", "12:" + selling.cyclistTimeSlots[0].ToString("00") + " pm"), (selling.currentType, selling.timeText.text));
        selling.SellButton();
        cyclist.CheckWhosNext();
        Assert.Equal(("Kick Scooter", "01:" + selling.kickScooterTimeSlots[0].ToString("00") + " pm"), (selling.currentType, selling.timeText.text));
        selling.SellButton();
        kick.CheckWhosNext();

        Assert.True(selling.dayOverPanel.activeSelf);
        Assert.Equal(("Day 1 Over!", "No more customers!"), (selling.dayOverText.text, selling.explanationText.text));
        // Four sales at $0.9, to the scooter, standing vehicle, cyclist and kick scooter, make
        // 3.6. The three strawberry sales take its mass from 4 to 1, and the day moves on to 2.
        Assert.Equal("You sold 4 juices\n and made a total of " + (0.9f * 4) + " dollars!", selling.youSoldText.text);
        Assert.Equal((2, 1), (SellingScene.day, BlenderLid.juiceList[0].juiceMass));
        Assert.True(System.IO.File.Exists(saveFile));

        selling.JuiceStandButton();
        Engine.Frame();
        // The keyboard opened by JuiceStandButton is given a name and marked done, which the next
        // frame copies to the stand label.
        TouchScreenKeyboard.opened.text = "Fresh Squeeze";
        TouchScreenKeyboard.opened.done = true;
        Engine.Frame();
        Assert.Equal("Fresh Squeeze", selling.juiceStandText.text);
        MainScene.firstLoad = false;
        // Continuing loads the main scene and sets firstLoad back to true.
        selling.ContinueButton();
        Assert.Equal("MainScene", Application.loadedLevelName);
        Assert.True(MainScene.firstLoad);
    }

    [Fact]
    public void RidersSkipTypesNoLongerComingAndEachCyclistHasATime()
    {
        BlenderLid.juiceList.Add(Juice("Apple Juice", 1));
        // A cyclist popularity of 600 brings six cyclists, and with wheelchairs not coming the
        // scooter passes to the standing vehicle.
        SellingScene.cyclistPopularity = 600;
        SellingScene.wheelchairComing = false;
        Load("SellingScene", BuildDay);
        Engine.Frame();
        scooter.CheckWhosNext();
        Assert.Equal("Standing Vehicle", selling.currentType);
        Assert.True(standing.GetComponent<Animator>().GetBool("In"));
        standing.CheckWhosNext();
        int last = -1;
        // Cyclists 2 to 6 each show 12 pm with their own slot, in non-decreasing order; the
        // seventh call moves on to the kick scooter.
        for (int i = 1; i < 6; i++)
        {
            cyclist.CheckWhosNext();
            int minute = selling.cyclistTimeSlots[i];
            Assert.Equal("12:" + minute.ToString("00") + " pm", selling.timeText.text);
            Assert.True(minute >= last);
            last = minute;
        }
        cyclist.CheckWhosNext();
        Assert.Equal("Kick Scooter", selling.currentType);

        // Lowered from $4.1, the price stops at zero, not a step below it.
        selling.ChangeJuicePriceButton();
        // Starting from $1, 31 raises reach $4.1. Of the 50 cuts, 41 reach zero and 9 stay there,
        // and 10 raises give $1.
        for (int i = 0; i < 31; i++) selling.RightArrowButton();
        for (int i = 0; i < 50; i++) selling.LeftArrowButton();
        for (int i = 0; i < 10; i++) selling.RightArrowButton();
        Assert.Equal("$1", selling.juicePriceText.text);
        selling.XMarkButton();
        selling.SellButton();
        Assert.Empty(BlenderLid.juiceList);
        kick.CheckWhosNext();
        Assert.Equal("You sold all your juice!", selling.explanationText.text);
        // Selling the only juice ends the day early and uses the singular "juice" and "dollar".
        Assert.Equal("You sold 1 juice\n and made a total of 1 dollar!", selling.youSoldText.text);
    }
}
