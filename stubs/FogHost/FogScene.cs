// A plain stand-in for the Unity editor's scenes: builds in code the objects that the game's main
// scene and its "Scenes/ui" scene hold, wires their buttons as the scenes do, and reads the screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ALDERIX.State.GameObjects;
using ALDERIX.State.UI;
using ALDERIX.UI.Component;
using Fog.Model.Ads;
using Fog.Model.Systems;
using Fog.View.Dialog;
using Fog.View.Lines;
using Fog.View.Lines.Component;
using Fog.View.Menu;
using Fog.View.Music;
using Fog.View.Sounds;
using Fog.View.Stories;
using Fog.View.Systems;
using Fog.View.Texts;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

namespace FogHost
{
    /// <summary>
    /// Starts the game as Unity starts its main scene, steps frames and reads what a player sees.
    /// A full-screen panel (a blocker) hides and shields everything drawn before it; the system
    /// canvas (loading screen) is drawn last.
    /// </summary>
    public static class FogScene
    {
        public const float FrameTime = 0.05f;

        private static readonly HashSet<GameObject> s_blockers = new HashSet<GameObject>();
        private static readonly List<string> s_log = new List<string>();
        private static GameObject s_system;

        public static GameComponent Game { get; private set; }
        public static MusicManager Music { get; private set; }

        /// <summary>
        /// Builds the main scene over the game's resources, prefs file and remote settings file.
        /// </summary>
        public static void Start(string resources, string prefs, string remoteSettings)
        {
            EngineLoop.Reset();
            s_blockers.Clear();
            s_log.Clear();
            Resources.Root = resources;
            PlayerPrefs.FilePath = prefs;
            RemoteSettings.FilePath = remoteSettings;
            Application.logMessageReceived += (condition, stackTrace, type) =>
            {
                if (type != LogType.Log) s_log.Add($"{type}: {condition}");
            };
            UnityEngine.SceneManagement.SceneManager.Register("Scenes/ui", BuildUi);

            // Awake runs as soon as an object is active, so fields are set on inactive objects first.
            GameObject game = Node("Game", null, false);
            Game = game.AddComponent<GameComponent>();
            Game.Description = new TextAsset(File.ReadAllText(Path.Combine(resources, "game.json"))) { name = "game" };
            game.AddComponent<SystemApplication>();
            Music = game.AddComponent<MusicManager>();
            Music.AudioSource = game.AddComponent<AudioSource>();
            Music.AudioSource.loop = false;
            Music.Clips.Add(AudioClip.Create("music_1", 44100 * 30, 1, 44100, false));
            Music.Clips.Add(AudioClip.Create("music_2", 44100 * 30, 1, 44100, false));
            SoundManager sounds = game.AddComponent<SoundManager>();
            sounds.Clips.Add(new SoundClip { Name = "button", Clip = AudioClip.Create("button", 4410, 1, 44100, false) });
            sounds.Clips.Add(new SoundClip { Name = "inventory", Clip = AudioClip.Create("inventory", 8820, 1, 44100, false) });
            game.SetActive(true);

            s_system = Node("System", null, false);
            UIFadeGroup loading = Blocker("Loading", s_system.transform).AddComponent<UIFadeGroup>();
            SystemViewComponent view = s_system.AddComponent<SystemViewComponent>();
            view.System.FadeGroup = loading;
            view.System.Loading = Label("LoadingText", loading.transform, null);
            SystemViewDots dots = loading.gameObject.AddComponent<SystemViewDots>();
            dots.Text = Label("Dots", loading.transform, null);
            dots.Dots.AddRange(new[] { ".", "..", "..." });
            s_system.SetActive(true);
        }

        /// <summary>
        /// Runs frames for the given game time.
        /// </summary>
        public static void Run(float seconds)
        {
            // Every step advances by the fixed FrameTime, unlike Unity, where each frame's time
            // varies. For example, Run(0.1f) runs exactly two steps.
            for (float time = 0; time < seconds; time += FrameTime)
            {
                EngineLoop.Step(FrameTime);
            }
        }

        /// <summary>
        /// The Nth (from 1) button of that name that a player can press: shown, not covered and
        /// interactable. False when there is none.
        /// </summary>
        public static bool Click(string name, int index = 1)
        {
            Button button = Shown().Select(o => o.GetComponent<Button>())
                .Where(b => b != null && Name(b.gameObject) == name && b.enabled && b.interactable)
                .Skip(index - 1).FirstOrDefault();

            return button != null && EngineLoop.Click(button);
        }

        /// <summary>
        /// What the screen shows, in drawing order, then playing audio and what was reported since
        /// the last call (analytics events, opened addresses, logged errors).
        /// </summary>
        public static string Screen()
        {
            var result = new StringBuilder();

            foreach (GameObject item in Shown())
            {
                var button = item.GetComponent<Button>();
                var text = item.GetComponent<Text>();
                var image = item.GetComponent<Image>();
                var picture = item.GetComponent<RawImage>();

                if (button != null && button.enabled)
                {
                    string label = string.Join(" ", item.GetComponentsInChildren<Text>().Select(t => Clean(t.text)));
                    result.AppendLine($"[{Name(item)}] {label}{(button.interactable ? "" : " (not interactable)")}{Colour(item.GetComponentsInChildren<Text>().FirstOrDefault())}");
                }
                else if (text != null && text.enabled && !string.IsNullOrEmpty(text.text) && text.transform.parent?.GetComponent<Button>() == null)
                {
                    result.AppendLine($"{item.name}: {Clean(text.text)}{Colour(text)}");
                }
                else if (image != null && image.enabled && image.sprite != null)
                {
                    result.AppendLine($"image {item.name}: {image.sprite.name}");
                }
                else if (picture != null && picture.enabled && picture.texture != null)
                {
                    result.AppendLine($"picture {item.name}: {picture.texture.name}");
                }
            }

            foreach (AudioSource source in EngineLoop.Roots.SelectMany(r => r.GetComponentsInChildren<AudioSource>()).Where(s => s.isPlaying))
            {
                result.AppendLine($"audio: {source.clip.name}");
            }

            foreach (var e in UnityEngine.Analytics.Analytics.Events)
            {
                result.AppendLine($"event {e.Name}: {string.Join(", ", e.Data.Select(p => $"{p.Key}={p.Value}"))}");
            }

            result.Append(string.Concat(Application.OpenedURLs.Select(url => $"url: {url}\n")));
            result.Append(string.Concat(s_log.Select(line => $"log {Clean(line)}\n")));
            UnityEngine.Analytics.Analytics.Events.Clear();
            Application.OpenedURLs.Clear();
            s_log.Clear();

            return result.ToString();
        }

        // The objects a player sees, in drawing order: active, on screen, not under a later blocker.
        private static List<GameObject> Shown()
        {
            var shown = new List<GameObject>();

            foreach (GameObject root in EngineLoop.Roots.OrderBy(r => r == s_system))
            {
                Walk(root, shown);
            }

            int top = shown.FindLastIndex(s_blockers.Contains);

            // Unity draws every active object on its canvases. Here, only the objects from the
            // last shown blocker onward count as seen. For example, if the list is Game, UI,
            // Lines, MenuRoot, Title and MenuRoot is a blocker, only MenuRoot and Title are
            // returned.
            return top < 0 ? shown : shown.GetRange(top, shown.Count - top);
        }

        private static void Walk(GameObject node, List<GameObject> shown)
        {
            // A panel moved below the screen (a closed inventory) shows nothing.
            if (!node.activeSelf || (node.transform is RectTransform rect && rect.anchoredPosition.y <= -1000f)) return;

            shown.Add(node);

            foreach (Transform child in node.transform)
            {
                Walk(child.gameObject, shown);
            }
        }

        // Copies keep their original's name, as a scene's prefabs are known by it.
        private static string Name(GameObject node)
        {
            return node.name.Replace("(Clone)", string.Empty);
        }

        private static string Clean(string text)
        {
            return (text ?? string.Empty).Replace("\n", " / ");
        }

        private static string Colour(Text text)
        {
            Color color = text != null ? text.color : Color.white;

            string hex = ColorUtility.ToHtmlStringRGBA(color);

            // White and the texts' default dark grey are left out.
            return hex == "FFFFFFFF" || hex == "171717FF" ? string.Empty : $" #{hex}";
        }

        private static GameObject Node(string name, Transform parent, bool active = true)
        {
            var node = new GameObject(name);

            node.SetActive(active);
            node.transform.parent = parent;

            return node;
        }

        private static GameObject Blocker(string name, Transform parent, bool active = true)
        {
            GameObject node = Node(name, parent, active);

            s_blockers.Add(node);

            return node;
        }

        private static RectTransform Panel(string name, Transform parent)
        {
            return Node(name, parent).AddComponent<RectTransform>();
        }

        private static Text Label(string name, Transform parent, string key)
        {
            Text text = Node(name, parent).AddComponent<Text>();

            if (key != null)
            {
                TextComponent component = text.gameObject.AddComponent<TextComponent>();

                component.Text = text;
                component.Key = key;
            }

            return text;
        }

        private static Image Picture(string name, Transform parent)
        {
            return Node(name, parent).AddComponent<Image>();
        }

        // A button with a localized label and the click sound its scene gives every button.
        private static Button Press(string name, Transform parent, string key, string sound = "button")
        {
            Button button = Node(name, parent).AddComponent<Button>();
            SoundPlay play = button.gameObject.AddComponent<SoundPlay>();

            Label("Label", button.transform, key);
            play.Sound = sound;
            button.onClick.AddListener(play.Play);

            return button;
        }

        private static void BuildUi()
        {
            GameObject canvas = Node("UI", null, false);
            Transform ui = canvas.transform;
            Transform prefabs = Node("Prefabs", ui, false).transform;

            // The menu's scripts run before the dialog's, so an Escape that closes the menu is not
            // taken by the dialog as one that opens it.
            MenuViewComponent menu = Node("MenuView", ui).AddComponent<MenuViewComponent>();

            // The dialog: its lines and the tap area under them.
            DialogViewComponent dialog = Node("Dialog", ui).AddComponent<DialogViewComponent>();
            var main = new DialogMainDescription { Layout = Panel("Lines", ui), ScreenButton = Press("Screen", ui, null) };
            main.Prefabs.Add(new DialogLinePrefab { Type = "text", Prefab = LineTextPrefab(prefabs) });
            main.Prefabs.Add(new DialogLinePrefab { Type = "choose", Prefab = LineChoosePrefab(prefabs) });
            main.ScreenButton.gameObject.SetActive(false);

            // The quest picker covers the dialog while no quest runs.
            GameObject quests = Blocker("Quests", ui);
            StoryViewComponent story = quests.AddComponent<StoryViewComponent>();
            Transform picker = Node("Picker", quests.transform, false).transform;
            Label("QuestsTitle", picker, "quests");
            story.Story.Root = picker.gameObject;
            story.Story.Caption = Label("Caption", picker, null);
            story.Story.Description = Label("Description", picker, null);
            story.Story.Cells.Add(Picture("Card1", picker));
            story.Story.Cells.Add(Picture("Card2", picker));
            story.Story.Left = Press("Left", picker, "left");
            story.Story.Right = Press("Right", picker, "right");
            story.Story.Play = Press("Play", picker, "play");
            story.Story.Overlay = Node("QuestOverlay", quests.transform, false);
            main.Quests = quests;

            // The bar over the dialog: points, status, menu and inventory.
            Transform bar = Node("Bar", ui).transform;
            dialog.Points = new DialogPointsDescription { PositiveText = Label("Good", bar, null), NegativeText = Label("Bad", bar, null) };
            dialog.Status = new DialogStatusDescription { FirstText = Label("Status1", bar, null), SecondText = Label("Status2", bar, null) };
            Button menuButton = Press("Menu", bar, "menu");
            RectTransform inventoryPanel = Panel("InventoryPanel", bar);
            StateRectTransform inventoryState = inventoryPanel.gameObject.AddComponent<StateRectTransform>();
            inventoryState.Target = inventoryPanel;
            inventoryState.States.Add(new StateRectTransformData { Name = "closed", AnchoredPosition = new Vector2(0f, -1000f), SizeDelta = inventoryPanel.sizeDelta });
            inventoryState.States.Add(new StateRectTransformData { Name = "opened", SizeDelta = inventoryPanel.sizeDelta });
            var slot = Node("Slot", prefabs).AddComponent<DialogInventorySlotComponent>();
            slot.Image = slot.gameObject.AddComponent<Image>();
            dialog.Inventory = new DialogInventoryDescription
            {
                Root = Panel("Slots", inventoryPanel), SlotPrefab = slot, Button = Press("Inventory", bar, "inventory", "inventory"), StateRectTransform = inventoryState
            };
            main.InventoryState = inventoryState;

            // A background picture over the dialog, faded in and out under a curtain.
            GameObject overlay = Blocker("Overlay", ui, false);
            RawImage background = Node("Picture", overlay.transform).AddComponent<RawImage>();
            Button close = Press("Close", overlay.transform, "ok");
            UIFadeGroup curtain = Blocker("Curtain", overlay.transform).AddComponent<UIFadeGroup>();
            dialog.Overlay = new DialogOverlayDescription { Root = overlay, FadeGroup = curtain, Image = background, Button = close };
            main.OverlayRoot = overlay;

            // The ad wait screen, with the button of the "turn_off_ad" purchase.
            GameObject ad = Blocker("Ad", ui, false);
            Text adText = Label("AdText", ad.transform, null);
            GameObject adLayout = Node("AdLayout", ad.transform);
            dialog.Ad = new DialogAdDescription { Root = ad, Text = adText, Watch = Press("Watch", adLayout.transform, "watch"), Layout = adLayout, ShowTimer = true };
            Button noAds = Press("NoAds", ad.transform, "ad_turn_off");
            AdTurnOff turnOff = noAds.gameObject.AddComponent<AdTurnOff>();
            // As the store's purchase button: the purchase completes only for a product with a receipt.
            noAds.onClick.AddListener(() =>
            {
                // Unity IAP's codeless purchase button starts a purchase through the store. This
                // handler only checks whether the product already has a receipt, and it logs a
                // failure when there is none.
                if (CodelessIAPStoreListener.Instance.GetProduct("turn_off_ad").hasReceipt) turnOff.TurnOff();
                else s_log.Add("Purchase failed: turn_off_ad is not paid");
            });

            // The menu over everything: main page, info page, links, restart and episode end.
            GameObject menuRoot = Blocker("MenuRoot", ui);
            Label("Title", menuRoot.transform, "title");
            StateGameObjectGroup pages = menuRoot.AddComponent<StateGameObjectGroup>();
            Transform mainPage = Node("MainPage", menuRoot.transform).transform;
            Transform infoPage = Node("InfoPage", menuRoot.transform, false).transform;
            pages.States.Add(new StateGameObjectGroupData { Name = "main", GameObject = mainPage.gameObject });
            pages.States.Add(new StateGameObjectGroupData { Name = "info", GameObject = infoPage.gameObject });
            menu.Main.Group = pages;
            menu.Main.Root = menuRoot;
            menu.Main.Start = Press("Start", mainPage, "start");
            menu.Main.Continue = Press("Continue", mainPage, "continue");
            menu.Main.Restart = Press("Restart", mainPage, "restart");
            menu.Main.CompleteEpisodeRoot = Node("Complete", mainPage, false);
            menu.Main.CompleteEpisode = Label("CompleteText", menu.Main.CompleteEpisodeRoot.transform, null);
            menu.Info.Group = pages;
            menu.Info.Root = infoPage.gameObject;
            menu.Info.Text = Label("InfoText", infoPage, "info_text");
            menu.Info.Back = Press("Back", infoPage, "back");
            Transform bottom = Node("MenuBottom", menuRoot.transform).transform;
            menu.Bottom.Group = pages;
            menu.Bottom.Vk = Link("Vk", bottom, "link_vk", "https://vk.com/");
            menu.Bottom.Fb = Link("Fb", bottom, "link_fb", "https://www.facebook.com/");
            menu.Bottom.Info = menu.Info.BottomButton = Press("Info", bottom, "info");
            Button music = Press("Music", bottom, "music");
            music.onClick.AddListener(music.gameObject.AddComponent<MusicPause>().Pause);
            dialog.Bottom = new DialogBottomDescription { Menu = menuButton, MenuRoot = menuRoot };
            main.MainRoot = menuRoot;

            GameObject restart = Blocker("RestartRoot", ui, false);
            Label("Question", restart.transform, "restart_question");
            menu.Restart.Root = restart;
            menu.Restart.Yes = Press("Yes", restart.transform, "yes");
            menu.Restart.No = Press("No", restart.transform, "no");

            GameObject episodeEnd = Blocker("EpisodeEnd", ui, false);
            menu.EpisodeEnd.Root = episodeEnd;
            menu.EpisodeEnd.Text = Label("EpisodeEndText", episodeEnd.transform, null);
            menu.EpisodeEnd.Button = Press("Ok", episodeEnd.transform, "ok");

            dialog.Main = main;
            canvas.SetActive(true);
        }

        private static Button Link(string name, Transform parent, string key, string url)
        {
            Button button = Press(name, parent, key);
            MenuUrl link = button.gameObject.AddComponent<MenuUrl>();

            link.Url = url;
            button.onClick.AddListener(link.OpenUrl);

            return button;
        }

        // A text line: its text, and one badge (points or item) that the line's views switch on.
        private static LineTextComponent LineTextPrefab(Transform prefabs)
        {
            LineTextComponent line = Node("LineText", prefabs).AddComponent<LineTextComponent>();
            HorizontalLayoutGroup layout = line.gameObject.AddComponent<HorizontalLayoutGroup>();
            GameObject badge = Node("Badge", line.transform, false);
            StateGameObjectGroup badges = badge.AddComponent<StateGameObjectGroup>();
            GameObject point = Node("PointBadge", badge.transform, false);
            GameObject item = Node("ItemBadge", badge.transform, false);

            badges.States.Add(new StateGameObjectGroupData { Name = "none" });
            badges.States.Add(new StateGameObjectGroupData { Name = "point", GameObject = point });
            badges.States.Add(new StateGameObjectGroupData { Name = "item", GameObject = item });
            line.Text = new LineTextViewDescription { View = line, Text = Label("Text", line.transform, null) };
            line.Next = new LineNextViewDescription();
            line.Point = new LinePointViewDescription { Root = badge, Layout = layout, Group = badges, Text = Label("Points", point.transform, null) };
            line.Item = new LineItemViewDescription { Root = badge, Layout = layout, Group = badges, Image = Picture("Item", item.transform) };

            return line;
        }

        // A choice line: one button per option, copied from the choice prefab.
        private static LineChooseComponent LineChoosePrefab(Transform prefabs)
        {
            LineChooseComponent line = Node("LineChoose", prefabs).AddComponent<LineChooseComponent>();
            LineChooseItemViewComponent choice = Node("Choice", prefabs).AddComponent<LineChooseItemViewComponent>();

            choice.Button = choice.gameObject.AddComponent<Button>();
            choice.Text = Label("Label", choice.transform, null);
            line.Choose = new LineChooseViewDescription { View = line, Layout = Panel("Choices", line.transform), Prefab = choice };

            return line;
        }
    }
}
