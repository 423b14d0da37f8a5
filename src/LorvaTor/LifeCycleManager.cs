/*
 * Acts as one hub that receives game events and passes each one on to the listeners stored in a
 * matching public SortedList keyed by int. The events cover initialization, scenes, the per-frame
 * loop, input, game flow, levels, menus, storage, social logins, remote settings, ads and
 * purchases. The class implements every listener interface itself, so a caller raises an event by
 * calling the method of the same name on the singleton, and that method relays it through
 * ForEachIfNotNull to the list for its interface. Startup runs in a fixed order: OnInit_Init, then
 * OnInit_AppLaunch (once only), then OnCoreLoop_Awake, with OnCoreLoop_Start scheduled one fixed
 * timestep later. IsInit controls per-frame forwarding: it turns on in OnCoreLoop_Awake and off in
 * OnCoreLoop_End. The lists are created and cleared once per instance, and ClearNullInLists prunes
 * them when a scene unloads.
 */
using System.Collections;
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;

namespace LorvaTor
{
    /// <summary>
    /// Singleton mono to manage all game events in single place
    /// </summary>
    [ExecutionOrderAttribute(-8000)]
    public class LifeCycleManager : Singleton<LifeCycleManager>,
        IGameLoopEvents,
        ILevelEvents,
        IMenuEvents,
        IStorageEvents,
        ISocialEvents,
        IRemoteSettingsEvents,
        IMouseInputEvents,
        IKeyboardInputEvents,
        IAdsEvents,
        IIAPEvents,
        ICoreLoopEvents,
        IInitializationEvents,
        ISceneEvents
    {
        /// <summary>
        /// Set by OnInit_AppLaunch so that the frame-rate setup and the launch broadcast happen
        /// only once, even if OnInit_Init runs again. The first OnValidate pass resets it to false.
        /// </summary>
        [ReadOnly, ShowInInspector] private bool IsAppOpened;
        /// <summary>
        /// True from OnCoreLoop_Awake until OnCoreLoop_End. While it is false, Update and
        /// FixedUpdate return without forwarding anything to core-loop listeners.
        /// </summary>
        [ReadOnly, ShowInInspector] public bool IsInit;



        #region Lists

        /// <summary>
        /// Each list holds the listeners for one interface, keyed by an int. SortedList keeps its
        /// entries in ascending key order, so the key sets a listener's position in any
        /// enumeration, and Add throws if the key is already present. The fields are public, so
        /// other code fills them.
        /// </summary>
        [Title("Interfaces")]
        [ReadOnly]public SortedList<int, IInitializationEvents>     IInitializationEventsList;
        [ReadOnly]public SortedList<int, ISceneEvents>              ISceneEventsList;
        [ReadOnly]public SortedList<int, ICoreLoopEvents>           ICoreLoopEventsList;
        [ReadOnly]public SortedList<int, IMouseInputEvents>         IMouseInputEventsList;
        [ReadOnly]public SortedList<int, IKeyboardInputEvents>      IKeyboardInputEventsList;
        [ReadOnly]public SortedList<int, IGameLoopEvents>           IGameLoopEventsList;
        [ReadOnly]public SortedList<int, ILevelEvents>              ILevelEventsList;
        [ReadOnly]public SortedList<int, IMenuEvents>               IMenuEventsList;
        [ReadOnly]public SortedList<int, IStorageEvents>            IStorageEventsList;
        [ReadOnly]public SortedList<int, ISocialEvents>             ISocialEventsList;
        [ReadOnly]public SortedList<int, IRemoteSettingsEvents>     IRemoteSettingsEventsList;
        [ReadOnly]public SortedList<int, IAdsEvents>                IAdsEventsList;
        [ReadOnly]public SortedList<int, IIAPEvents>                IAPEventsList;

        #endregion

        /// <summary>
        /// base.Awake runs first for the Singleton setup. OnValidate then makes sure every list
        /// exists before any event is relayed.
        /// </summary>
        public override void Awake()
        {
            base.Awake();
            OnValidate();
        }

        /// <summary>
        /// Private and not marked for serialization, so it starts false on every new instance. It
        /// limits the reset in OnValidate to a single run.
        /// </summary>
        bool m_IsValidated = false;

        /// <summary>
        /// Unity also calls OnValidate in the editor when the script loads or an inspector value
        /// changes. Because of the guard, only the first call (from the editor or from Awake)
        /// creates the lists and clears both flags; later calls leave registered listeners
        /// untouched.
        /// </summary>
        void OnValidate()
        {
            if (!m_IsValidated)
            {
                m_IsValidated = true;
                ResetLists();
                IsInit = IsAppOpened = false;
            }
        }

        // Update is called once per frame
        public void Update() //here we forward lifecycle update events to all listeners
        {
            OnCoreLoop_Update();
        }

        public void FixedUpdate()
        {
            OnCoreLoop_FixedUpdate();
        }

        /// <summary>
        /// The Odin Button attribute also exposes this method in the inspector. Each field is
        /// passed by ref so InitAndClearDic can assign a new list to a field that is still null.
        /// </summary>
        [Button]
        void ResetLists()
        {
            Utils.InitAndClearDic(ref IInitializationEventsList);
            Utils.InitAndClearDic(ref ISceneEventsList);
            Utils.InitAndClearDic(ref ICoreLoopEventsList);
            Utils.InitAndClearDic(ref IMouseInputEventsList);
            Utils.InitAndClearDic(ref IKeyboardInputEventsList);
            Utils.InitAndClearDic(ref IGameLoopEventsList);
            Utils.InitAndClearDic(ref ILevelEventsList);
            Utils.InitAndClearDic(ref IMenuEventsList);
            Utils.InitAndClearDic(ref IStorageEventsList);
            Utils.InitAndClearDic(ref ISocialEventsList);
            Utils.InitAndClearDic(ref IRemoteSettingsEventsList);
            Utils.InitAndClearDic(ref IAdsEventsList);
            Utils.InitAndClearDic(ref IAPEventsList);
        }

        /// <summary>
        /// Runs ClearNullInDic on all thirteen lists. OnScene_UnLoaded calls it before notifying
        /// scene listeners, and the Button attribute makes it callable from the inspector.
        /// </summary>
        [Button]
        void ClearNullInLists()
        {
            IInitializationEventsList.ClearNullInDic();
            ISceneEventsList.ClearNullInDic();
            ICoreLoopEventsList.ClearNullInDic();
            IMouseInputEventsList.ClearNullInDic();
            IKeyboardInputEventsList.ClearNullInDic();
            IGameLoopEventsList.ClearNullInDic();
            ILevelEventsList.ClearNullInDic();
            IMenuEventsList.ClearNullInDic();
            IStorageEventsList.ClearNullInDic();
            ISocialEventsList.ClearNullInDic();
            IRemoteSettingsEventsList.ClearNullInDic();
            IAdsEventsList.ClearNullInDic();
            IAPEventsList.ClearNullInDic();
        }

        #region IInitializationEvents

        public virtual void OnInit_Init()
        {
            // This must also happen before OnCoreLoop_Awake, because the Invoke there uses scaled
            // time: with timeScale left at 0, OnCoreLoop_Start would never fire.
            Time.timeScale = 1; //this is for the pause game when game is closed while pause
            // Init listeners receive OnInit_Init before OnInit_AppLaunch. Both come before any
            // core-loop Awake, so listeners can rely on that order.
            IInitializationEventsList.ForEachIfNotNull(
                x => { x.Value.OnInit_Init(); }
            );
            // AppLaunch is guarded and runs its body once; core-loop Awake follows on every call
            // of OnInit_Init.
            OnInit_AppLaunch();
            OnCoreLoop_Awake();
        }


        public virtual void OnInit_AppLaunch()
        {
            // On a second OnInit_Init call, listeners still get OnInit_Init and OnCoreLoop_Awake,
            // but this block and its broadcast are skipped.
            if (!IsAppOpened)
            {
                // The 60 frames-per-second target is set before any launch listener runs, so
                // listeners see it already in place.
                Application.targetFrameRate = 60;
                IsAppOpened = true;
                
                IInitializationEventsList.ForEachIfNotNull(
                    x => { x.Value.OnInit_AppLaunch(); }
                );
            }
        }

        #endregion

        #region ISceneEvents

        /// <summary>
        /// Loaded events are relayed without pruning; only an unload triggers ClearNullInLists.
        /// </summary>
        public void OnScene_Loaded(Scene i_Scene, LoadSceneMode i_LoadedSceneMode)
        {
            ISceneEventsList.ForEachIfNotNull(
                x => { x.Value.OnScene_Loaded(i_Scene, i_LoadedSceneMode); }
            );
        }

        public void OnScene_UnLoaded(Scene i_Scene)
        {
            // The lists are pruned first, and only then do scene listeners hear about the unload.
            ClearNullInLists();

            ISceneEventsList.ForEachIfNotNull(
                x => { x.Value.OnScene_UnLoaded(i_Scene); }
            );
        }

        #endregion

        #region ICoreLoopEvents

        public virtual void OnCoreLoop_Awake()
        {
            // IsInit is set before the Awake broadcast, so Update and FixedUpdate start forwarding
            // from the next frame. That can be before OnCoreLoop_Start arrives.
            IsInit = true;
            // After this broadcast, OnCoreLoop_Start is scheduled with Invoke for
            // Time.fixedDeltaTime seconds later, for example 0.02 s at Unity's default 50 Hz
            // physics step, so listeners always receive Start after Awake.
            ICoreLoopEventsList.ForEachIfNotNull(
                x => { x.Value.OnCoreLoop_Awake(); }
            );

            //after 1 fixed update
            Invoke(nameof(OnCoreLoop_Start), Time.fixedDeltaTime);
        }

        /// <summary>
        /// Reached through the Invoke in OnCoreLoop_Awake. It does not check IsInit.
        /// </summary>
        public virtual void OnCoreLoop_Start()
        {
            ICoreLoopEventsList.ForEachIfNotNull(
                x => { x.Value.OnCoreLoop_Start(); }
            );
        }

        public virtual void OnCoreLoop_End()
        {
            ICoreLoopEventsList.ForEachIfNotNull(
                x => { x.Value.OnCoreLoop_End(); }
            );
            // Listeners receive End while IsInit is still true. Clearing it afterwards stops
            // Update and FixedUpdate forwarding from the next call onward.
            IsInit = false;
        }

        public virtual void OnCoreLoop_Update()
        {
            // Keeps per-frame calls away from listeners before OnCoreLoop_Awake and after
            // OnCoreLoop_End.
            if (!IsInit) return;
            ICoreLoopEventsList.ForEachIfNotNull(
                x => { x.Value.OnCoreLoop_Update(); }
            );
        }

        public virtual void OnCoreLoop_FixedUpdate()
        {
            // Uses the same gate as Update, so physics-step listeners start and stop together with
            // frame listeners.
            if (!IsInit) return;
            ICoreLoopEventsList.ForEachIfNotNull(
                x => { x.Value.OnCoreLoop_FixedUpdate(); }
            );
        }

        #endregion

        #region Mouse Input Events

        /// <summary>
        /// Mouse events pass the GameObject through unchanged. The caller decides which object is
        /// sent and whether it can be null.
        /// </summary>
        public virtual void OnMouse_Down(GameObject i_ObjectClicked)
        {
            IMouseInputEventsList.ForEachIfNotNull(
                x => { x.Value.OnMouse_Down(i_ObjectClicked); }
            );
        }

        public virtual void OnMouse_Hold(GameObject i_ObjectClicked)
        {
            IMouseInputEventsList.ForEachIfNotNull(
                x => { x.Value.OnMouse_Hold(i_ObjectClicked); }
            );
        }

        public virtual void OnMouse_Up(GameObject i_ObjectClicked)
        {
            IMouseInputEventsList.ForEachIfNotNull(
                x => { x.Value.OnMouse_Up(i_ObjectClicked); }
            );
        }

        public virtual void OnMouse_Click(GameObject i_ObjectClicked)
        {
            IMouseInputEventsList.ForEachIfNotNull(
                x => { x.Value.OnMouse_Click(i_ObjectClicked); }
            );
        }

        public virtual void OnMouse_DoubleClick(GameObject i_ObjectClicked)
        {
            IMouseInputEventsList.ForEachIfNotNull(
                x => { x.Value.OnMouse_DoubleClick(i_ObjectClicked); }
            );
        }

        public virtual void OnMouse_Press(GameObject i_ObjectClicked)
        {
            IMouseInputEventsList.ForEachIfNotNull(
                x => { x.Value.OnMouse_Press(i_ObjectClicked); }
            );
        }

        /// <summary>
        /// i_DeltaVector is relayed exactly as given; no scaling or filtering happens here.
        /// </summary>
        public virtual void OnMouse_Drag(GameObject i_ObjectClicked, Vector2 i_DeltaVector)
        {
            IMouseInputEventsList.ForEachIfNotNull(
                x => { x.Value.OnMouse_Drag(i_ObjectClicked, i_DeltaVector); }
            );
        }

        #endregion

        #region Keyboard Events

        /// <summary>
        /// Key events pass the KeyCode through unchanged, and none of them depends on IsInit.
        /// </summary>
        public void OnKeyboard_KeyDown(KeyCode i_KeyCode)
        {
            IKeyboardInputEventsList.ForEachIfNotNull(
                x => { x.Value.OnKeyboard_KeyDown(i_KeyCode); }
            );
        }

        public void OnKeyboard_KeyHold(KeyCode i_KeyCode)
        {
            IKeyboardInputEventsList.ForEachIfNotNull(
                x => { x.Value.OnKeyboard_KeyHold(i_KeyCode); }
            );
        }

        public void OnKeyboard_KeyUp(KeyCode i_KeyCode)
        {
            IKeyboardInputEventsList.ForEachIfNotNull(
                x => { x.Value.OnKeyboard_KeyUp(i_KeyCode); }
            );
        }

        #endregion

        #region IGameLoopEvents

        /// <summary>
        /// The manager keeps no record of mode, pause or game-over state; each game-flow call is
        /// relayed directly to the listeners.
        /// </summary>
        public void OnGame_ModeSelection(eGameMode i_GameMode)
        {
            IGameLoopEventsList.ForEachIfNotNull(
                x => { x.Value.OnGame_ModeSelection(i_GameMode); }
            );
        }

        public void OnGame_Start()
        {
            IGameLoopEventsList.ForEachIfNotNull(
                x => { x.Value.OnGame_Start(); }
            );
        }

        public void OnGame_Reset()
        {
            IGameLoopEventsList.ForEachIfNotNull(
                x => { x.Value.OnGame_Reset(); }
            );
        }

        /// <summary>
        /// Pausing does not change Time.timeScale here. In this class only OnInit_Init sets it,
        /// back to 1.
        /// </summary>
        public void OnGame_Pause()
        {
            IGameLoopEventsList.ForEachIfNotNull(
                x => { x.Value.OnGame_Pause(); }
            );
        }

        public void OnGame_UnPause()
        {
            IGameLoopEventsList.ForEachIfNotNull(
                x => { x.Value.OnGame_UnPause(); }
            );
        }

        public void OnGame_Continue()
        {
            IGameLoopEventsList.ForEachIfNotNull(
                x => { x.Value.OnGame_Continue(); }
            );
        }

        /// <summary>
        /// Unlike the other game-loop relays, this one is virtual, so a subclass can override it.
        /// </summary>
        public virtual void OnGame_OnGamePreOver()
        {
            IGameLoopEventsList.ForEachIfNotNull(
                x => { x.Value.OnGame_OnGamePreOver(); }
            );
        }

        public void OnGame_OnGameOver()
        {
            IGameLoopEventsList.ForEachIfNotNull(
                x => { x.Value.OnGame_OnGameOver(); }
            );
        }

        #endregion

        #region ILevelEvents

        /// <summary>
        /// Each level event hands the same LevelData reference to every listener in turn.
        /// </summary>
        public void OnLevel_Start(LevelData i_Level)
        {
            ILevelEventsList.ForEachIfNotNull(
                x => { x.Value.OnLevel_Start(i_Level); }
            );
        }

        public void OnLevel_Complete(LevelData i_Level)
        {
            ILevelEventsList.ForEachIfNotNull(
                x => { x.Value.OnLevel_Complete(i_Level); }
            );
        }

        public void OnLevel_Fail(LevelData i_Level)
        {
            ILevelEventsList.ForEachIfNotNull(
                x => { x.Value.OnLevel_Fail(i_Level); }
            );
        }

        #endregion

        #region IMenuEvents

        /// <summary>
        /// Opening and closing each arrive as a start and end pair for a screen. Every call is
        /// relayed on its own, with no check that the pairs match.
        /// </summary>
        public void OnMenu_ScreenOpenStart(MenuScreenBase i_MenuScreen)
        {
            IMenuEventsList.ForEachIfNotNull(
                x => { x.Value.OnMenu_ScreenOpenStart(i_MenuScreen); }
            );
        }

        public void OnMenu_ScreenOpenEnd(MenuScreenBase i_MenuScreen)
        {
            IMenuEventsList.ForEachIfNotNull(
                x => { x.Value.OnMenu_ScreenOpenEnd(i_MenuScreen); }
            );
        }

        public void OnMenu_ScreenCloseStart(MenuScreenBase i_MenuScreen)
        {
            IMenuEventsList.ForEachIfNotNull(
                x => { x.Value.OnMenu_ScreenCloseStart(i_MenuScreen); }
            );
        }

        public void OnMenu_ScreenCloseEnd(MenuScreenBase i_MenuScreen)
        {
            IMenuEventsList.ForEachIfNotNull(
                x => { x.Value.OnMenu_ScreenCloseEnd(i_MenuScreen); }
            );
        }

        #endregion

        #region IStorageEvents

        /// <summary>
        /// The storage relays are virtual, so a subclass may override any of them.
        /// </summary>
        public virtual void OnStorage_DataSaved()
        {
            IStorageEventsList.ForEachIfNotNull(
                x => { x.Value.OnStorage_DataSaved(); }
            );
        }

        public virtual void OnStorage_DataLoaded(StorageData i_StorageData)
        {
            IStorageEventsList.ForEachIfNotNull(
                x => { x.Value.OnStorage_DataLoaded(i_StorageData); }
            );
        }

        public virtual void OnStorage_DataValueChanged(StorageData i_StorageData)
        {
            IStorageEventsList.ForEachIfNotNull(
                x => { x.Value.OnStorage_DataValueChanged(i_StorageData); }
            );
        }

        #endregion

        #region ISocialEvents

        /// <summary>
        /// The login events carry no payload; listeners learn only which service reported the
        /// login.
        /// </summary>
        public void OnSocial_FacebookLogin()
        {
            ISocialEventsList.ForEachIfNotNull(
                x => { x.Value.OnSocial_FacebookLogin(); }
            );
        }

        public void OnSocial_GameCenterLogin()
        {
            ISocialEventsList.ForEachIfNotNull(
                x => { x.Value.OnSocial_GameCenterLogin(); }
            );
        }

        public void OnSocial_GooglePlayLogin()
        {
            ISocialEventsList.ForEachIfNotNull(
                x => { x.Value.OnSocial_GooglePlayLogin(); }
            );
        }

        #endregion

        #region IRemoteSettingsEvents

        /// <summary>
        /// Both update and timeout pass a GameRemoteSettings object, so listeners receive settings
        /// on timeout as well.
        /// </summary>
        public void OnRemote_SettingsUpdate(GameRemoteSettings i_GameRemoteSettings)
        {
            IRemoteSettingsEventsList.ForEachIfNotNull(
                x => { x.Value.OnRemote_SettingsUpdate(i_GameRemoteSettings); }
            );
        }

        public void OnRemote_SettingsTimeout(GameRemoteSettings i_GameRemoteSettings)
        {
            IRemoteSettingsEventsList.ForEachIfNotNull(
                x => { x.Value.OnRemote_SettingsTimeout(i_GameRemoteSettings); }
            );
        }

        #endregion

        #region IAdsEvents

        /// <summary>
        /// i_Success is relayed as reported, so successful and failed shows reach listeners through
        /// the same method.
        /// </summary>
        public void OnAds_BannerShown(string i_AdNetwork, bool i_Success)
        {
            IAdsEventsList.ForEachIfNotNull(
                x => { x.Value.OnAds_BannerShown(i_AdNetwork, i_Success); }
            );
        }

        public void OnAds_InterstitialShown(string i_AdNetwork, bool i_Success)
        {
            IAdsEventsList.ForEachIfNotNull(
                x => { x.Value.OnAds_InterstitialShown(i_AdNetwork, i_Success); }
            );
        }

        public void OnAds_RewardVideoShown(string i_AdNetwork, bool i_Success)
        {
            IAdsEventsList.ForEachIfNotNull(
                x => { x.Value.OnAds_RewardVideoShown(i_AdNetwork, i_Success); }
            );
        }

        #endregion

        #region IIAPEvents

        /// <summary>
        /// Purchase events use the Product and PurchaseFailureReason types from
        /// UnityEngine.Purchasing.
        /// </summary>
        public void OnIAP_PurchaseComplete(Product i_Product)
        {
            IAPEventsList.ForEachIfNotNull(
                x => { x.Value.OnIAP_PurchaseComplete(i_Product); }
            );
        }

        public void OnIAP_PurchaseRestoreComplete(Product i_Product)
        {
            IAPEventsList.ForEachIfNotNull(
                x => { x.Value.OnIAP_PurchaseRestoreComplete(i_Product); }
            );
        }

        /// <summary>
        /// Failure events pass on both the product and the reason, with no handling of their own.
        /// </summary>
        public void OnIAP_PurchaseFailed(Product i_Product, PurchaseFailureReason i_Reason)
        {
            IAPEventsList.ForEachIfNotNull(
                x => { x.Value.OnIAP_PurchaseFailed(i_Product, i_Reason); }
            );
        }

        public void OnIAP_PurchaseRestoreFailed(Product i_Product, PurchaseFailureReason i_Reason)
        {
            IAPEventsList.ForEachIfNotNull(
                x => { x.Value.OnIAP_PurchaseRestoreFailed(i_Product, i_Reason); }
            );
        }

        #endregion
    }
}
