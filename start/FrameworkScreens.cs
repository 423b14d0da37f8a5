// The framework's screens and services as the boot scene's Canvas and prefabs hold them: the menu
// screens and the message box with the child names their SetRefs look up, the gift, the purchase
// and restore buttons, the ads debug trigger and its debug buttons, the debug event buttons, and a
// world object that takes mouse gestures. A screen object stays active; its "Canvas Group" child has
// the CanvasGroup and its "Screen" child (the scaled panel) holds the named controls. Each control's
// onClick calls what the prefab's persistent onClick would: a public method of a component in the
// scene, handed over as a method group. The purchase and restore buttons carry Unity IAP's IAPButton
// (Codeless IAP) beside iAPHelper; the purchase button's On Purchase Complete / Failed events go to
// iAPManager, as the scene wires them.
using LorvaTor;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.UI;

namespace Start
{
    /// <summary>
    /// Builds the boot scene's UI once from Build. Every helper creates plain GameObjects under a
    /// parent it is given and returns the part the caller wires next.
    /// </summary>
    public static class FrameworkScreens
    {
        /// <summary>
        /// The product the Remove Ads button's IAPButton buys.
        /// </summary>
        public const string PurchaseProductId = "remove_ads";

        /// <summary>
        /// The screens, the message box and MenuScreensRefs all sit under one Canvas root.
        /// MenuScreensRefs is added only after every menu screen and the message box exist under
        /// it. Gift and the debug panels come after it.
        /// </summary>
        public static void Build(ManagersGlobal g)
        {
            // A null parent makes Canvas a root object with a RectTransform and no parent.
            GameObject canvas = Ui("Canvas", null);
            Welcome(canvas.transform, g);
            Settings(canvas.transform, g);
            About(canvas.transform);
            Pause(canvas.transform);
            Continue1(canvas.transform);
            Continue2(canvas.transform);
            MessageBox(canvas.transform);
            canvas.AddComponent<MenuScreensRefs>();
            Gift(canvas.transform);
            AdsDebug(canvas.transform, g.Ads);
            DebugEvents(canvas.transform);
            // The input pad is built as a world object, outside the canvas.
            InputPad();
        }

        static void Welcome(Transform canvas, ManagersGlobal g)
        {
            // Screen returns the "Screen" panel, so panel.parent.parent is the screen object
            // itself. The screen component goes there, while the controls are children of the
            // panel.
            Transform panel = Screen(canvas, "Screen_Welcome");
            // Screen_Welcome is added before its buttons, because their listeners are method
            // groups on it.
            Screen_Welcome welcome = panel.parent.parent.gameObject.AddComponent<Screen_Welcome>();
            Button(panel, "Start Button").onClick.AddListener(welcome.TapToStart);
            Button(panel, "Settings Button").onClick.AddListener(welcome.OpenSettings);
            Button(panel, "Quit Button").onClick.AddListener(welcome.CloseGame);
            // The purchase button carries iAPHelper with IsRestore false and an IAPButton for
            // PurchaseProductId. Its completion and failure events go to iAPManager.
            Button purchase = Button(panel, "Remove Ads Button");
            purchase.gameObject.AddComponent<iAPHelper>().IsRestore = false;
            IAPButton iap = purchase.gameObject.AddComponent<IAPButton>();
            iap.productId = PurchaseProductId;
            iap.onPurchaseComplete.AddListener(g.InAppPurchase.OnIAP_PurchaseComplete);
            iap.onPurchaseFailed.AddListener(g.InAppPurchase.OnIAP_PurchaseFailed);
        }

        static void Settings(Transform canvas, ManagersGlobal g)
        {
            Transform panel = Screen(canvas, "Screen_Settings");
            Screen_Settings settings = panel.parent.parent.gameObject.AddComponent<Screen_Settings>();
            // Toggle makes a plain Button with an ImageToggle and "On"/"Off" image children. The
            // click goes to the Screen_Settings method.
            Toggle(panel, "Music Button Toggle").onClick.AddListener(settings.OnMusicButtonClick);
            Toggle(panel, "SFX Button Toggle").onClick.AddListener(settings.OnSFXButtonClick);
            Toggle(panel, "Vibration Button Toggle").onClick.AddListener(settings.VibrationButtonClick);
            Button about = Button(panel, "About Button");
            // This button gets no method group. A PersistentCall component holds the menu manager
            // as target, the method name and the screen name as argument, and its Invoke is added
            // as the listener.
            about.onClick.AddListener(Call(about, g.Menu, "OpenMenuScreen", "Screen_About").Invoke);
            Button restore = Button(panel, "Restore Button");
            restore.gameObject.AddComponent<iAPHelper>().IsRestore = true;
            // The restore button's IAPButton is of type Restore. It has no product id and no event
            // listeners.
            restore.gameObject.AddComponent<IAPButton>().buttonType = IAPButton.ButtonType.Restore;
            // Close buttons are named here but get no listener.
            Button(panel, "Close Button");
        }

        static void About(Transform canvas)
        {
            Transform panel = Screen(canvas, "Screen_About");
            foreach (string name in new[] { "Website", "Store", "Store 2", "Store 3" })
            {
                // Each link button carries an Image next to its Button.
                Button(panel, name).gameObject.AddComponent<Image>();
            }
            Button(panel, "Close Button");
            panel.parent.parent.gameObject.AddComponent<Screen_About>();
        }

        static void Pause(Transform canvas)
        {
            Transform panel = Screen(canvas, "Screen_Pause");
            // The pause screen's controls are ExtendedButtons, and the Sound Button also gets an
            // ImageToggle.
            Button<ExtendedButton>(panel, "Restart Button");
            ImageToggle(Button<ExtendedButton>(panel, "Sound Button").gameObject);
            Button<ExtendedButton>(panel, "Star Button");
            Button<ExtendedButton>(panel, "Store Button").gameObject.AddComponent<Image>();
            Button<ExtendedButton>(panel, "Store Button 2").gameObject.AddComponent<Image>();
            Button(panel, "Close Button");
            panel.parent.parent.gameObject.AddComponent<Screen_Pause>();
        }

        static void Continue1(Transform canvas)
        {
            Transform panel = Screen(canvas, "Screen_Continue1");
            // Both score texts start out as "0".
            Text(panel, "Score Text", "0");
            Text(panel, "HighScore Text", "0");
            Screen_Continue1 screen = panel.parent.parent.gameObject.AddComponent<Screen_Continue1>();
            Button(panel, "Video Button").onClick.AddListener(screen.ContinueWithVideo);
            Button(panel, "Diamonds Button").onClick.AddListener(screen.ContinueWithDiamonds);
            Button(panel, "Close Button");
        }

        static void Continue2(Transform canvas)
        {
            Transform panel = Screen(canvas, "Screen_Continue2");
            Button(panel, "Ads Video Button");
            // The continue screen's progress bar is a bare 400 by 40 Image. It has no
            // ProgressBarUIBase.
            Ui("Progress Bar", panel).AddComponent<Image>().rectTransform.sizeDelta = new Vector2(400f, 40f);
            Button(panel, "Close Button");
            panel.parent.parent.gameObject.AddComponent<Screen_Continue2>();
        }

        static void MessageBox(Transform canvas)
        {
            Transform panel = Screen(canvas, "MessageBox");
            // Only the message box gives its "Canvas Group" object an Image as well.
            panel.parent.gameObject.AddComponent<Image>();
            Text(panel, "Message Text", "");
            foreach (string name in new[] { "Ok Button", "Yes Button", "No Button", "Next Button" })
            {
                Button(panel, name);
            }
            // The type is qualified because, inside this class, the simple name MessageBox
            // resolves to the method above.
            panel.parent.parent.gameObject.AddComponent<LorvaTor.MessageBox>();
        }

        static void Gift(Transform canvas)
        {
            // The gift button sits directly under the canvas, not inside a screen. Its text,
            // progress and glow are child objects assigned to the Gift fields.
            Button button = Button(canvas, "Gift Button");
            Gift gift = button.gameObject.AddComponent<Gift>();
            gift.Text = Text(button.transform, "Gift Text", "");
            gift.Progress = Ui("Gift Progress", button.transform).AddComponent<Image>();
            gift.Glow = Ui("Gift Glow", button.transform).AddComponent<Image>();
            button.onClick.AddListener(gift.ClaimGift);
        }

        /// <summary>A hidden corner button: five taps show the ads debug buttons (with IsAdsDebugEnabled).</summary>
        static void AdsDebug(Transform canvas, AdsMediationManager ads)
        {
            // Taps on the trigger go to ShowTestSuiteDebugClick. The panel of debug buttons starts
            // inactive and is handed to the ads manager as DebugButtons.
            Button(canvas, "Ads Debug Trigger").onClick.AddListener(ads.ShowTestSuiteDebugClick);
            GameObject panel = Ui("Ads Debug Buttons", canvas);
            // Each string names the button, becomes its Label text and is set as its FunctionName,
            // exactly as written.
            foreach (string method in new[] { "ShowTestSuite", "RequestBanner", "ShowBanner", "HideBanner", "RequestInterstital", "ShowInterstitial", "ShowRewardVideo", "IsInterstitialLoaded", "IsRewardVideoLoaded" })
            {
                DebugButton<DebugButton>(panel.transform, method);
            }
            panel.SetActive(false);
            ads.DebugButtons = panel;
        }

        /// <summary>A debug panel: a button per event of the game loop, the ads and the core loop (named by the event it calls).</summary>
        static void DebugEvents(Transform canvas)
        {
            Transform panel = Ui("Debug Events", canvas).transform;
            // There is one button per method the interface declares. GetMethods on an interface
            // type does not return the methods of interfaces it inherits.
            foreach (System.Reflection.MethodInfo m in typeof(IGameLoopEvents).GetMethods())
            {
                DebugButton<GameLoopEventsBehaviour>(panel, m.Name);
            }
            foreach (System.Reflection.MethodInfo m in typeof(IAdsEvents).GetMethods())
            {
                DebugButton<AdsMediationEventsBehaviour>(panel, m.Name);
            }
            foreach (System.Reflection.MethodInfo m in typeof(ICoreLoopEvents).GetMethods())
            {
                // The core loop's events are bound to InitializationEventsBehaviour buttons.
                DebugButton<InitializationEventsBehaviour>(panel, m.Name);
            }
        }

        /// <summary>A world object with a collider whose mouse gestures go to the InputManager.</summary>
        static void InputPad()
        {
            GameObject pad = new GameObject("Input Pad");
            // The collider, at its default size, is what makes the pad hittable. InputObject is
            // the component on it that takes the gestures.
            pad.AddComponent<BoxCollider2D>();
            pad.AddComponent<InputObject>();
        }

        /// <summary>
        /// The button gets a "Label" child showing the function name. The behaviour's FunctionName
        /// is set to that same name.
        /// </summary>
        static T DebugButton<T>(Transform parent, string functionName) where T : ButtonBehaviour
        {
            Button button = Button(parent, functionName);
            Text(button.transform, "Label", functionName);
            T behaviour = button.gameObject.AddComponent<T>();
            behaviour.FunctionName = functionName;
            return behaviour;
        }

        /// <summary>A screen object, its "Canvas Group" and its "Screen" panel, which is returned.</summary>
        static Transform Screen(Transform canvas, string name)
        {
            // Each screen has three levels: the named object, its "Canvas Group" with the
            // CanvasGroup, and the "Screen" panel.
            GameObject screen = Ui(name, canvas);
            GameObject group = Ui("Canvas Group", screen.transform);
            group.AddComponent<CanvasGroup>();
            return Ui("Screen", group.transform).transform;
        }

        static Button Toggle(Transform parent, string name)
        {
            // The control stays a Button, so callers hook onClick. The ImageToggle only adds the
            // on and off images.
            Button button = Button(parent, name);
            ImageToggle(button.gameObject);
            return button;
        }

        static void ImageToggle(GameObject go)
        {
            ImageToggle toggle = go.AddComponent<ImageToggle>();
            // The two images are children named "On" and "Off" on the toggled object.
            toggle.OnImage = Ui("On", go.transform).AddComponent<Image>();
            toggle.OffImage = Ui("Off", go.transform).AddComponent<Image>();
        }

        static Button Button(Transform parent, string name)
        {
            return Button<Button>(parent, name);
        }

        static T Button<T>(Transform parent, string name) where T : Button
        {
            // No Image or other graphic is added, only the Button component of the requested type.
            return Ui(name, parent).AddComponent<T>();
        }

        static Text Text(Transform parent, string name, string text)
        {
            Text t = Ui(name, parent).AddComponent<Text>();
            t.text = text;
            return t;
        }

        static PersistentCall Call(Component button, Component target, string method, string argument)
        {
            // The PersistentCall sits on the button's own object and carries its target, method
            // and argument.
            PersistentCall call = button.gameObject.AddComponent<PersistentCall>();
            call.Target = target;
            call.Method = method;
            call.Argument = argument;
            return call;
        }

        static GameObject Ui(string name, Transform parent)
        {
            GameObject go = new GameObject(name);
            // Adding a RectTransform replaces the plain Transform. SetParent with false keeps the
            // local values instead of the world position.
            go.AddComponent<RectTransform>();
            if (parent != null) { go.transform.SetParent(parent, false); }
            return go;
        }
    }
}
