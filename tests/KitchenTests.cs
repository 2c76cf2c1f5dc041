/*
 * Drives the kitchen scene through simulated drag events and trigger messages. It checks fruit
 * stock, blending, the juice kept in BlenderLid's static list, the save file, and the fridge that
 * shows the juice. BuildKitchen is the registered builder, so each load of KitchenScene, reloads
 * inside a test included, makes fresh objects and reassigns kitchen, lid, floor, blender and
 * fruits. Tests must read these fields after a load and not keep earlier references. Stock is set
 * on MainScene's statics before the load that should see it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 5: fruit dragged into the blender and blended into a juice kept in the fridge.</summary>
public class KitchenTests : GameTest
{
    KitchenScene kitchen;
    BlenderLid lid;
    TriggerCollector floor;
    Collider2D blender;
    Transform fruits;

    /// <summary>A fruit as the kitchen holds it, or its prefab when it has no parent.</summary>
    static GameObject Fruit(string name, Transform parent)
    {
        // With no parent the fruit is made with Engine.Prefab and becomes the kitchen's apple or
        // strawberry; with a parent it is a fruit already on the shelf.
        GameObject fruit = parent == null ? Engine.Prefab(name) : Go(name, parent);
        fruit.AddComponent<RectTransform>();
        fruit.AddComponent<Collider2D>();
        // Fruits are not passed to Wire, so the Draggable's body is set here.
        fruit.AddComponent<Draggable>().rb2d = fruit.AddComponent<Rigidbody2D>();
        // Every fruit starts at (-347, -128); the second test checks that a fallen strawberry
        // comes back to x = -347.
        fruit.transform.position = new Vector3(-347, -128, 0);
        return fruit;
    }

    void BuildKitchen()
    {
        fruits = Go("Fruits", null, "Fruits").transform;
        // Four fruits go on the shelf; which stay active depends on MainScene's stock when the
        // scene loads.
        foreach (string name in new[] { "Apple", "Strawberry", "Banana", "Watermelon" }) Fruit(name, fruits);
        // Wire gives the kitchen's unset public fields parts, among them the triggers and the
        // audio used below; fruits, apple and strawberry are assigned after it and replace what
        // Wire made.
        kitchen = Wire(Add<KitchenScene>("Kitchen", null, "SceneManager"));
        kitchen.fruits = fruits;
        kitchen.apple = Fruit("Apple", null);
        kitchen.strawberry = Fruit("Strawberry", null);
        // Both triggers sit at y = 50; the third test raises a strawberry to that height to go
        // past the fill line.
        kitchen.fruitTrigger1.position = new Vector3(-100, 50, 0);
        kitchen.fruitTrigger2.position = new Vector3(100, 50, 0);
        // A 3 s clip; the first test expects it to start only after half a second of blending.
        kitchen.blendAudio.clip = new AudioClip { length = 3 };
        blender = Add<Collider2D>("Blender", null, "BlenderCollider");
        // Fruits sent into the blender become children of this Transform, so its childCount counts
        // the fruits in the blender.
        kitchen.inBlender = blender.transform;
        lid = Wire(Add<BlenderLid>());
        // The lid and the floor collector are given the kitchen's own objects, so they act on the
        // same scene and shelf.
        lid.kitchenScene = kitchen;
        floor = Add<TriggerCollector>();
        floor.kitchenScene = kitchen;
        floor.strawberry = kitchen.strawberry;
        floor.fruits = fruits;
    }

    /// <summary>
    /// Runs one whole drag of the first child with that name: begin, a move to (0, 0), end. A
    /// renamed fruit such as AppleDragged is no longer found.
    /// </summary>
    GameObject Drag(string name)
    {
        GameObject fruit = fruits.Find(name).gameObject;
        Draggable draggable = fruit.GetComponent<Draggable>();
        draggable.OnBeginDrag(new PointerEventData());
        draggable.OnDrag(new PointerEventData { position = new Vector2(0, 0) });
        draggable.OnEndDrag(new PointerEventData());
        return fruit;
    }

    [Fact]
    public void AnAppleAndAStrawberryBlendIntoOneJuiceThatTheFridgeShows()
    {
        // The menu is marked as seen and DataPersistence is built before the kitchen loads, as
        // they are when the kitchen is reached from the menu.
        MainMenuScene.mainMenuLoaded = true;
        Engine.Build(() => Persistence());
        MainScene.applesInStock = 2;
        MainScene.strawberriesInStock = 1;
        Load("KitchenScene", BuildKitchen);
        Engine.Frame();
        // Banana has no stock, so its shelf copy is hidden; apples and strawberries are in stock,
        // so no buy prompt shows.
        Assert.False(fruits.Find("Banana").gameObject.activeSelf);
        Assert.Equal(string.Empty, kitchen.buyFruitsText.text);

        GameObject apple = Drag("Apple");
        // A dragged fruit is renamed and counted, and its body is made dynamic.
        Assert.Equal(("AppleDragged", 1), (apple.name, kitchen.draggedApples));
        Assert.False(apple.GetComponent<Rigidbody2D>().isKinematic);
        // After a frame a second apple is on the shelf, matching the stock of 2. Once it too is
        // dragged, no Apple is left.
        Engine.Frame();
        Drag("Apple");
        Assert.Equal(2, kitchen.draggedApples);
        Assert.Null(fruits.Find("Apple"));
        // Only the first apple and the strawberry reach the blender.
        apple.SendMessage("OnTriggerEnter2D", blender);
        Drag("Strawberry").SendMessage("OnTriggerEnter2D", blender);
        Assert.Equal(2, kitchen.inBlender.childCount);

        kitchen.BlendButton();
        Assert.True(kitchen.lidAnim.GetBool("Blending"));
        Assert.False(kitchen.blendAudio.isPlaying);
        Engine.Run(0.5f);
        Assert.True(kitchen.blendAudio.isPlaying);
        lid.MakeJuice();
        Engine.Frame();

        BlenderLid.Juices juice = Assert.Single(BlenderLid.juiceList);
        // Apple and strawberry count 2 units each (the watermelon case in the third test gives 2 +
        // 2 + 4 = 8), so the mass is 4 and each makes up 50%.
        Assert.Equal((4, 50f, 50f, 0f), (juice.juiceMass, juice.applePercentage, juice.strawberryPercentage, juice.bananaPercentage));
        Assert.Equal((1f, 0.475f, 0.275f), (juice.juiceColorR, juice.juiceColorG, juice.juiceColorB));
        Assert.Equal(("Apple-Strawberry Juice", "Apple: 50%, \nStrawberry: 50%, \n"), (juice.nameOfJuice, juice.consistsOf));
        Assert.Equal(("Apple-Strawberry Juice", 4), (lid.juiceName.text, lid.totalMass));
        // One apple and the strawberry leave the stock. Of the two dragged apples, the one left
        // outside the blender stays counted.
        Assert.Equal((1, 0, 1, 0), (MainScene.applesInStock, MainScene.strawberriesInStock, kitchen.draggedApples, kitchen.draggedStrawberries));
        Assert.Equal((4, 1), (BlenderLid.sumMass, BlenderLid.storageSpace));
        Assert.Equal(0, kitchen.inBlender.childCount);
        Assert.False(kitchen.lidAnim.GetBool("Blending"));
        Assert.True(System.IO.File.Exists(saveFile));
        // DisableMe is checked on its own: JuiceMade plays its clip and CutMeOff deactivates its
        // object.
        DisableMe slot = Wire(Add<DisableMe>());
        slot.juiceMadeAudio.clip = new AudioClip { length = 1 };
        slot.JuiceMade();
        slot.CutMeOff();
        Assert.True(slot.juiceMadeAudio.isPlaying);
        Assert.False(slot.gameObject.activeSelf);

        FridgeScene fridge = null;
        kitchen.FridgeButton();
        // Load registers the fridge builder and loads it. Each of the five bottles gets an Image
        // named Content, and the first takes the juice's colour.
        Load("FridgeScene", () =>
        {
            fridge = Wire(Add<FridgeScene>());
            for (int i = 0; i < 5; i++) Add<Image>("Content", Go("Bottle", fridge.bottles).transform);
        });
        Engine.Frame();
        Assert.Equal(new Color(1, 0.475f, 0.275f), fridge.bottles.Find("Bottle").Find("Content").GetComponent<Image>().color);
        Assert.Equal("Juices in fridge: Apple-Strawberry Juice", fridge.juicesInFridgeText.text);
        Assert.Equal("Current storage room: 0.25 L / 1.25 L", fridge.storageText.text);
        // Back rebuilds the kitchen; after a frame the shelf shows the stock that is left: one
        // apple and no strawberry.
        fridge.BackButton();
        Assert.Equal("KitchenScene", Application.loadedLevelName);
        Engine.Frame();
        Assert.True(fruits.Find("Apple").gameObject.activeSelf);
        Assert.False(fruits.Find("Strawberry").gameObject.activeSelf);
    }

    [Fact]
    public void KitchenTellsWhenThereIsNoFruitAndAFallenStrawberryComesBack()
    {
        // No stock is set, so the kitchen has nothing to blend.
        Load("KitchenScene", BuildKitchen);
        Engine.Frame();
        Assert.StartsWith("You have no fruits to blend!", kitchen.buyFruitsText.text);

        // The last strawberry comes back to the shelf and counts when dragged again.
        MainScene.strawberriesInStock = 1;
        // Reloading re-runs BuildKitchen, so kitchen, floor and fruits now point into the new
        // scene.
        Application.LoadLevel("KitchenScene");
        Engine.Frame();
        GameObject strawberry = Drag("Strawberry");
        // The floor gets the dragged strawberry as if it had fallen on it. After a frame the
        // strawberry is back on the shelf, uncounted and under its plain name.
        floor.SendMessage("OnTriggerEnter2D", strawberry.GetComponent<Collider2D>());
        Engine.Frame();
        Assert.Equal(0, kitchen.draggedStrawberries);
        Assert.Equal(-347, fruits.Find("Strawberry").position.x);
        Assert.Null(fruits.Find("StrawberryDragged"));
        Drag("Strawberry");
        Assert.Equal(1, kitchen.draggedStrawberries);

        // With a copy waiting on the shelf, no other comes back: the strawberries never outnumber the stock.
        MainScene.strawberriesInStock = 2;
        Application.LoadLevel("KitchenScene");
        Engine.Frame();
        strawberry = Drag("Strawberry");
        floor.SendMessage("OnTriggerEnter2D", strawberry.GetComponent<Collider2D>());
        Engine.Frame();
        Drag("Strawberry");
        int strawberries = 0;
        // Counts both shelf and dragged strawberries by name prefix.
        foreach (Transform fruit in fruits) if (fruit.name.StartsWith("Strawberry")) strawberries++;
        Assert.Equal(2, strawberries);
    }

    [Fact]
    public void BlendingIsRefusedPastTheFillLineAndAJuiceNeedsRoom()
    {
        MainScene.applesInStock = 1;
        MainScene.strawberriesInStock = 1;
        MainScene.watermelonsInStock = 1;
        Load("KitchenScene", BuildKitchen);
        Engine.Frame();
        Drag("Apple").SendMessage("OnTriggerEnter2D", blender);
        GameObject strawberry = Drag("Strawberry");
        strawberry.SendMessage("OnTriggerEnter2D", blender);

        // At the triggers' height of 50 the fruit is past the fill line.
        strawberry.transform.position = new Vector3(0, 50, 0);
        // The warning is hidden first, so activeSelf proves that the button turned it on.
        kitchen.tooMuchFruitsText.gameObject.SetActive(false);
        kitchen.BlendButton();
        Assert.True(kitchen.tooMuchFruitsText.gameObject.activeSelf);
        Assert.False(kitchen.lidAnim.GetBool("Blending"));

        // Room of 3 is less than the 4 units in the blender, so no juice is made and stock, room
        // and blender all stay as they were.
        BlenderLid.storageSpace = 3;
        lid.MakeJuice();
        Engine.Frame();
        Assert.Equal("Your fridge is full!", lid.juiceName.text);
        Assert.Empty(BlenderLid.juiceList);
        Assert.Equal((1, 1, 3, 2), (MainScene.applesInStock, MainScene.strawberriesInStock, BlenderLid.storageSpace, kitchen.inBlender.childCount));

        // A watermelon counts 4 units and leads the name with the largest share.
        BlenderLid.storageSpace = 10;
        Drag("Watermelon").SendMessage("OnTriggerEnter2D", blender);
        lid.MakeJuice();
        BlenderLid.Juices juice = Assert.Single(BlenderLid.juiceList);
        // Watermelon 4, apple 2 and strawberry 2 make 8 units, shared 50/25/25%; the room drops
        // from 10 to 2.
        Assert.Equal((8, 50f, 25f, 2), (juice.juiceMass, juice.watermelonPercentage, juice.applePercentage, BlenderLid.storageSpace));
        Assert.Equal(("Watermelon-Apple-Strawberry Juice", "Watermelon: 50%, \nApple: 25%, \nStrawberry: 25%, \n"), (juice.nameOfJuice, juice.consistsOf));
        Assert.Equal(0.4725f, juice.juiceColorG, 5);
    }
}
