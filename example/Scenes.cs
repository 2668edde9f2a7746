// The host's part, not a scene file of the game's: builds each scene's objects and sets their
// fields and button handlers as the editor's scenes would. The map is a blank placeholder.
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The order matters: each name is both a scene and the label of the button wired below to the
    /// matching load handler.
    /// </summary>
    public static readonly string[] maps = { "Mediterranean", "British Isles", "Asia", "Middle East" };

    public static void Register()
    {
        // Every map scene is built by the same Map method, so each starts as the same blank board.
        Engine.AddScene("Main Menu", MainMenu);
        foreach (string map in maps) Engine.AddScene(map, Map);
    }

    static void MainMenu()
    {
        // A null parent makes a root object of the scene.
        menuButtons menu = Make("Menu", null).AddComponent<menuButtons>();
        menu.mainMenuPanel = Make("MainPanel", menu.gameObject);
        AddButton("New Game", menu.mainMenuPanel, menu.newGame);
        AddButton("Load Game", menu.mainMenuPanel, menu.loadGames);
        AddButton("Exit", menu.mainMenuPanel, menu.Exit);

        // The panel starts hidden. The main panel shows first.
        menu.newGamePanel = Make("NewGamePanel", menu.gameObject, false);
        AddButton(maps[0], menu.newGamePanel, menu.loadMedi);
        AddButton(maps[1], menu.newGamePanel, menu.loadBrit);
        AddButton(maps[2], menu.newGamePanel, menu.loadAsia);
        AddButton(maps[3], menu.newGamePanel, menu.loadMidE);
        AddButton("Back", menu.newGamePanel, menu.Back);

        menu.loadGamePanel = LoadPanel("LoadGamePanel", menu.gameObject, menu.Back).gameObject;
    }

    static void Map()
    {
        Tilemap tilemap = Make("Map", null).AddComponent<Tilemap>();
        Tile tile = new Tile();
        // The 24 by 12 tiles fill cells (0,0) to (23,11) and start white. On the 32 by 16 screen,
        // columns 24 to 31 and rows 12 to 15 stay blank.
        for (int x = 0; x < 24; x++)
            for (int y = 0; y < 12; y++)
                tilemap.SetTile(new Vector3Int(x, y, 0), tile);

        // One tile a screen pixel, so that screen pixel (x, y) shows tile (x, y).
        Camera camera = Make("Main Camera", null).AddComponent<Camera>();
        // A size of 16 / 2 = 8 gives 2 * 8 / 16 = 1 world unit per pixel. Centring on (16,8) puts
        // screen pixel (0,0) on cell (0,0).
        camera.orthographicSize = Screen.height / 2;
        camera.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, -10);
        camera.gameObject.AddComponent<camMovement>();

        // The one TilemapManager is shared: the card, the brush and the manager below all get it,
        // so they read and paint the same map and nation lists.
        TilemapManager tileMap = Make("Tilemap", null).AddComponent<TilemapManager>();
        tileMap.tilemap = tilemap;
        drawCard card = Make("Cards", null).AddComponent<drawCard>();
        mouseBrush brush = Make("Brush", null).AddComponent<mouseBrush>();
        GameManager manager = Make("GameManager", null).AddComponent<GameManager>();

        card.brush = brush;
        card.tileMap = tileMap;
        card.turnText = Make("Turn", card.gameObject).AddComponent<Text>();
        card.cardText = Make("Card", card.gameObject).AddComponent<Text>();
        AddButton("Draw", card.gameObject, card.Draw);
        AddButton("Redraw", card.gameObject, card.ReDraw);

        card.NewNationInput = Make("NationPanel", card.gameObject);
        card.inputName = Make("NationName", card.NewNationInput).AddComponent<InputField>();
        // colorPicker's parts are private fields, so they are set by name through Set.
        colorPicker picker = card.colPic = Make("ColorPicker", card.NewNationInput).AddComponent<colorPicker>();
        Set(picker, "hueImage", Make("Hue", picker.gameObject).AddComponent<RawImage>());
        Slider hueSlider = Make("HueSlider", picker.gameObject).AddComponent<Slider>();
        // Stands in for the slider's On Value Changed event set in the editor.
        hueSlider.onValueChanged.AddListener(value => picker.UpdateSVImage());
        Set(picker, "hueSlider", hueSlider);
        // SV is made directly, with a RectTransform, because satValClick casts its transform to
        // one and the "point" command reads its rect. Make gives only a plain Transform.
        GameObject square = new GameObject("SV", typeof(RectTransform));
        square.transform.SetParent(picker.transform);
        ((RectTransform)square.transform).rect = new Rect(-8, -8, 16, 16);
        Set(picker, "satValImage", square.AddComponent<RawImage>());
        square.AddComponent<satValClick>().picker = picker;
        Set(picker, "outputImage", Make("Output", picker.gameObject).AddComponent<RawImage>());
        AddButton("Create", card.NewNationInput, card.NewNation);

        brush.tileMap = tileMap;
        brush.card = card;
        brush.nationText = Make("Nation", brush.gameObject).AddComponent<Text>();
        // The Unite button exists from the start but is hidden.
        brush.uniteButton = AddButton("Unite", brush.gameObject, brush.Unite);
        brush.uniteButton.gameObject.SetActive(false);

        escButtons esc = Make("Pause", null).AddComponent<escButtons>();
        // The pause menu starts hidden. Its ExitMenu child is active, so it shows whenever
        // PauseMenu does.
        esc.exitObject = Make("PauseMenu", esc.gameObject, false);
        esc.exitMenu = Make("ExitMenu", esc.exitObject);
        AddButton("Resume", esc.exitMenu, esc.Resume);
        AddButton("Save", esc.exitMenu, esc.Save);
        AddButton("Load", esc.exitMenu, esc.Load);
        AddButton("Main Menu", esc.exitMenu, esc.MainMenu);
        AddButton("Exit", esc.exitMenu, esc.Exit);

        esc.saveMenu = Make("SaveMenu", esc.exitObject, false);
        // GameManager reads the save's name from this field when its Save button calls SaveGame.
        manager.saveName = Make("SaveName", esc.saveMenu).AddComponent<InputField>();
        AddButton("Save", esc.saveMenu, manager.SaveGame);
        AddButton("Back", esc.saveMenu, esc.Back);

        // Both load panels, on the menu and in the pause menu, are built the same way by
        // LoadPanel.
        esc.load = LoadPanel("LoadMenu", esc.exitObject, esc.Back);
        esc.loadMenu = esc.load.gameObject;

        manager.tileMap = tileMap;
        manager.card = card;
        manager.brush = brush;
    }

    // A panel with loadData, the container its save buttons go in, its button prefab and Back.
    static loadData LoadPanel(string name, GameObject parent, UnityAction back)
    {
        loadData load = Make(name, parent, false).AddComponent<loadData>();
        load.loadPanel = Make("Saves", load.gameObject).transform;
        // The template button has no label, no parent and no handler. Prefab takes it out of the
        // scene, so it is never shown, found by commands or woken.
        load.loadButton = Engine.Prefab(AddButton("", null, null).gameObject);
        AddButton("Back", load.gameObject, back);
        return load;
    }

    static GameObject Make(string name, GameObject parent, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        // SetParent(null) makes a root object.
        gameObject.transform.SetParent(parent?.transform);
        // While a scene is being built, the engine puts off Awake until the whole scene exists.
        // active only decides whether Awake runs then.
        gameObject.SetActive(active);
        return gameObject;
    }

    // A button named by its label, with the label in a child Text.
    static Button AddButton(string label, GameObject parent, UnityAction onClick)
    {
        Button button = Make(label, parent).AddComponent<Button>();
        // The label lives on a child named "Label", which Program's Label reads and ShowScreen
        // prints in brackets.
        Make("Label", button.gameObject).AddComponent<Text>().text = label;
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    // A private [SerializeField] field, as the editor sets it.
    static void Set(object target, string field, object value)
    {
        // Only non-public instance fields are searched. A wrong name makes GetField return null,
        // and SetValue then throws NullReferenceException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
