// The game's two scenes, built in code as the Unity editor would have saved them: the objects that
// the scripts find by name or tag, the fields that they read, and a Button wired to each handler
// that a player presses. Art and sound are blank placeholders named after what they stand for.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Registration order is build order, so Boot starts at "Logo".
    /// </summary>
    public static void Register()
    {
        PlayerLoop.Register("Logo", Logo);
        PlayerLoop.Register("Game", Game);
    }

    static void Logo()
    {
        // PlayerLoop.Load calls Awake only after the build method returns, and AddComponent calls
        // no Awake, so every field set below is in place when the scripts' Awake runs.
        var logo = Obj("LogoController", null).AddComponent<LogoController>();
        logo.logoBg = Img("logoBg", logo.gameObject);
        logo.logo = Img("logo", logo.gameObject);
        logo.logoImg = new[] { Sprite("logoOnWhite"), Sprite("logoOnBlack") };

        // The managers keep themselves across scene loads.
        var sound = Obj("SoundManager", null).AddComponent<SoundManager>();
        // Clips are made from the enum names in declaration order, which is the order SoundManager
        // indexes by: ENUM_SE.BTN is 1, so it plays seClips[1], named "BTN".
        sound.bgmClips = Enum.GetNames(typeof(SoundManager.ENUM_BGM)).Select(name => new AudioClip { name = name }).ToArray();
        sound.seClips = Enum.GetNames(typeof(SoundManager.ENUM_SE)).Select(name => new AudioClip { name = name }).ToArray();
        Obj("AdfurikunUtility", null).AddComponent<AdfurikunUtility>();
        Obj("AdfurikunMovieRewardUtility", null).AddComponent<AdfurikunMovieRewardUtility>();
        Obj("AdfurikunManager", null).AddComponent<AdfurikunManager>();
        Obj("AdmobManager", null).AddComponent<AdmobManager>();
        Obj("GoogleAnalytics", null).AddComponent<GoogleAnalytics>();
    }

    static void Game()
    {
        var canvas = Obj("Canvas", null);
        // The tag is what FindGameObjectWithTag("GameMain") matches; the object stays a plain
        // scene root, so the next scene load destroys it.
        canvas.tag = "GameMain";
        var main = canvas.AddComponent<GameMain>();
        main.mainObj = Obj("mainObj", canvas);
        main.mainObj.transform.localPosition = new Vector3(0, 100, 0);
        // ice1 to ice7 land at indices 0 to 6 of main.ice, in that order, all children of mainObj.
        main.ice = Enumerable.Range(1, 7).Select(i => Img("ice" + i, main.mainObj).gameObject).ToArray();
        // Each Btn object gets an Image and then a Button whose listener is bound to this GameMain
        // instance, so a click runs the handler on it.
        Btn("mainBtn", canvas, main.tap);
        var text = Obj("text", canvas);
        main.totalTap = Txt("totalTap", text);
        main.partTap = Txt("partTap", text);
        main.totalTapCount = Txt("totalTapCount", text);
        main.partTapCount = Txt("partTapCount", text);
        Btn("Button", canvas, main.MenuBtn);
        main.adBtn = Btn("adBtn", canvas, main.AdBtn).gameObject;
        main.adBtn.transform.localPosition = new Vector3(-300, 0, 0);
        main.tapPowUpBtn = Btn("tapPowUpBtn", canvas, main.TapPowUp);
        // The Image that Btn added to the same object as the Button.
        main.tapPowUpBtnImg = main.tapPowUpBtn.GetComponent<Image>();
        main.windowPlace = Obj("windowPlace", canvas).transform;
        main.effectPlace = Obj("effectPlace", canvas).transform;
        main.messagePlace = Obj("messagePlace", canvas).transform;
        main.storyPlace = Obj("storyPlace", canvas).transform;
        main.tapPowObj = Obj("tapPowObj", canvas);
        main.tapPowTimeText = Txt("tapPowTimeText", main.tapPowObj);
        // Deactivated during the build, so GameObject.Find cannot reach it or tapPowTimeText, and
        // Show skips both, until something calls SetActive(true).
        main.tapPowObj.SetActive(false);

        // A prefab is built like any object and then taken out of the scene, so it gets no Awake,
        // Start or Update and Find never sees it. Instantiate copies it, and listeners whose
        // target lies in the copied tree, such as this menu's handlers, are rebound to the copy.
        var menu = Prefab<MenuManager>("menuWindow");
        menu.soundBtn = Btn("soundBtn", menu.gameObject, menu.SoundBtn).GetComponent<Image>();
        menu.soundImg = new[] { Sprite("soundOn"), Sprite("soundOff") };
        menu.downloadBtn = Btn("downloadBtn", menu.gameObject, menu.DownloadBtn).gameObject;
        menu.downloadImg = new[] { Sprite("downloadLocked"), Sprite("download") };
        var download = Prefab<DownloadPopup>("downloadPopup");
        Btn("saveBtn", download.gameObject, download.DownloadBtn);
        Btn("popupCloseBtn", download.gameObject, download.CloseBtn);
        // The popup is a separate prefab outside the menu's tree, so an instantiated menu keeps
        // this field pointing at the prefab asset itself, not at a copy.
        menu.downloadPopup = download.gameObject;
        Btn("tweetBtn", menu.gameObject, menu.TweetBtn);
        Btn("storyBtn", menu.gameObject, menu.StoryBtn);
        Btn("menuCloseBtn", menu.gameObject, menu.CloseBtn);
        main.menuWindow = menu.gameObject;

        var reword = Prefab<RewordWindow>("rewordWindow");
        Btn("rewordBtn", reword.gameObject, reword.RewordBtn);
        Btn("rewordCloseBtn", reword.gameObject, reword.CloseBtn);
        main.rewordWindow = reword.gameObject;

        var effect = Prefab<DamegeEffect>("iceEffect");
        effect.effect = effect.gameObject.AddComponent<Image>();
        effect.effects = Enumerable.Range(1, 3).Select(i => Sprite("effect" + i)).ToArray();
        main.iceEffect = effect.gameObject;

        var message = Prefab<MessageController>("messagePref");
        message.gameObject.AddComponent<Image>();
        message.messageText = Txt("messageText", message.gameObject);
        main.messagePref = message.gameObject;

        var story = Prefab<StoryController>("storyPref");
        var next = story.gameObject.AddComponent<Button>();
        next.onClick.AddListener(story.NextStory);
        // The Button starts disabled, so Click reports the story as disabled and Show marks it
        // that way until a script enables it; Instantiate copies the flag.
        next.enabled = false;
        // Message image counts per story, in order: Select(Story) passes each count with its
        // index, so story0 gets 2 messages and story7 gets 22.
        int[] lines = { 2, 2, 3, 4, 5, 6, 8, 22 };
        story.storyPrefs = lines.Select(Story).ToArray();
        main.storyPref = story.gameObject;

        var clear = Prefab<GameClearController>("gameClear");
        // Added after GameClearController, so the object holds both scripts; word and filter are
        // its children.
        var word = clear.gameObject.AddComponent<WordEffect>();
        word.word = Img("word", clear.gameObject).gameObject;
        word.filter = Img("filter", clear.gameObject).gameObject;
        Btn("clearBtn", clear.gameObject, clear.GameClear);
        clear.gameClearPopup = ClearPopup("gameClearPopup");
        clear.gameClearPopup_2 = ClearPopup("gameClearPopup_2");
        main.gameClear = clear.gameObject;
    }

    static GameObject Story(int lines, int index)
    {
        var story = Prefab<StoryManager>("story" + index);
        story.storyImg = story.gameObject.AddComponent<Image>();
        story.storyImg.sprite = Sprite("story" + index);
        // Messages start at alpha 0, so they stay transparent until a script raises their alpha;
        // Show prints them with " alpha 0.00".
        story.storyMessage = Enumerable.Range(1, lines).Select(i => Img("message" + i, story.gameObject, 0)).ToArray();
        // Only the last story, index 7, gets the boss parts; storyImgObj and messageFrame start
        // inactive.
        if (index == 7)
        {
            story.storyImgObj = Img("storyImgObj", story.gameObject).gameObject;
            story.storyImgObj.SetActive(false);
            story.shadow = Img("shadow", story.gameObject);
            story.boss = Img("boss", story.gameObject);
            story.bossLight = Img("bossLight", story.gameObject);
            story.messageFrame = Img("messageFrame", story.gameObject).gameObject;
            story.messageFrame.SetActive(false);
            story.ragialBoss = Enumerable.Range(1, 5).Select(i => Sprite("ragialBoss" + i)).ToArray();
        }
        return story.gameObject;
    }

    static GameObject ClearPopup(string name)
    {
        var popup = Prefab<GameClearPopup>(name);
        Btn("returnBtn", popup.gameObject, popup.ReturnBtn);
        Btn("waitBtn", popup.gameObject, popup.WaitBtn);
        return popup.gameObject;
    }

    static GameObject Obj(string name, GameObject parent)
    {
        // The constructor already makes the object a scene root; giving a parent moves it from the
        // roots into that parent's children.
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go;
    }

    static T Prefab<T>(string name) where T : Component
    {
        // The constructor adds the object to the roots and PlayerLoop.Prefab removes it again, so
        // components added afterwards are never woken by the scene load.
        return PlayerLoop.Prefab(new GameObject(name)).AddComponent<T>();
    }

    static Sprite Sprite(string name) { return new Sprite { name = name }; }

    static Image Img(string name, GameObject parent, float alpha = 1)
    {
        var image = Obj(name, parent).AddComponent<Image>();
        // Every image's sprite is a blank Sprite that carries the object's name, which Show prints
        // in brackets.
        image.sprite = Sprite(name);
        image.color = new Color(1, 1, 1, alpha);
        return image;
    }

    static Text Txt(string name, GameObject parent) { return Obj(name, parent).AddComponent<Text>(); }

    static Button Btn(string name, GameObject parent, UnityAction onClick)
    {
        var button = Img(name, parent).gameObject.AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }
}
