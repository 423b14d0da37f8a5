/*
 * Base of every menu screen (the message box, the welcome, settings, about, pause and continue
 * screens). The screen object holds this component and stays active, so it keeps listening to
 * the life-cycle events; its content sits under a CanvasGroup (on a child, for example "Canvas
 * Group") whose child "Screen" is the panel that is scaled. An optional "Close Button" child
 * closes the screen.
 * - Awake: SetRefs (children by name), then the screen is put in its closed state at once.
 * - Init: once, at app launch (or when the screen is first enabled after the init).
 * - GamePlayReset: on every core loop awake (each load of the main scene) and on OnGame_Reset.
 * - Open: the CanvasGroup object is activated, fades in and Screen scales up to OpenedSize.
 *   Close: the reverse; when it ends, the CanvasGroup is transparent, not interactable and its
 *   object inactive. The tweens run in unscaled time, because screens open while the game is
 *   halted (timeScale 0).
 * - OnScreenOpenStart/OpenEnd/CloseStart/CloseEnd raise the IMenuEvents through the MenuManager,
 *   which forwards them to the LifeCycleManager.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace LorvaTor {
    public class MenuScreenBase : LifeCycleAttacher, IInitializationEvents, ICoreLoopEvents, IGameLoopEvents {
        [Header("References")]
        public CanvasGroup CanvasGroup;
        public Transform Screen;
        public Button CloseButton;

        [Header("Animation")]
        public Vector3 OpenedSize = Vector3.one;
        public float GroupAnimationInDuration = 0.2f;
        public float GroupAnimationOutDuration = 0.2f;
        public float ScreenAnimationInDuration = 0.25f;
        public float ScreenAnimationOutDuration = 0.2f;
        public Ease GroupEaseIn = Ease.Linear;
        public Ease GroupEaseOut = Ease.Linear;
        public Ease ScreenEaseIn = Ease.Linear;
        public Ease ScreenEaseOut = Ease.Linear;

        private bool m_IsOpen;
        private bool m_IsInitialised;
        private Tween m_GroupTween;
        private Tween m_ScreenTween;

        /// <summary>
        /// True from the start of an open until the start of the next close.
        /// </summary>
        public bool IsOpen {
            get { return m_IsOpen; }
        }

        #region Setup
        protected virtual void Awake() {
            SetRefs();
            if (CanvasGroup != null)
                SetClosedState();
        }

        public override void OnEnable() {
            base.OnEnable();
            // A screen first enabled after the app's init still gets its one-time Init.
            if (LifeCycleManager.Instance != null && LifeCycleManager.Instance.IsInit)
                InitOnce();
        }

        /// <summary>
        /// Finds the references that are not set: the first CanvasGroup in the screen, its child
        /// "Screen" and the child "Close Button".
        /// </summary>
        protected virtual void SetRefs() {
            if (CanvasGroup == null)
                CanvasGroup = FindCanvasGroup(transform);
            if (CanvasGroup == null)
                return;
            if (Screen == null)
                Screen = transform.FindDeepChild("Screen");
            if (Screen == null)
                Screen = CanvasGroup.transform;
            if (CloseButton == null) {
                Transform closeButton = transform.FindDeepChild("Close Button");
                if (closeButton != null)
                    CloseButton = closeButton.GetComponent<Button>();
            }
        }

        /// <summary>
        /// One-time wiring, after every manager is set up.
        /// </summary>
        protected virtual void Init() {
            if (CloseButton != null)
                CloseButton.onClick.AddListener(Close);
        }

        /// <summary>
        /// Runs for each new game play: each load of the main scene and each game reset.
        /// </summary>
        protected virtual void GamePlayReset() { }

        private static CanvasGroup FindCanvasGroup(Transform i_Root) {
            // Inactive children count too: a closed screen's content is inactive.
            CanvasGroup canvasGroup = i_Root.GetComponent<CanvasGroup>();
            for (int i = 0; canvasGroup == null && i < i_Root.childCount; i++)
                canvasGroup = FindCanvasGroup(i_Root.GetChild(i));
            return canvasGroup;
        }

        private void InitOnce() {
            if (m_IsInitialised)
                return;
            m_IsInitialised = true;
            Init();
        }

        private void SetClosedState() {
            KillTween(ref m_GroupTween);
            KillTween(ref m_ScreenTween);
            m_IsOpen = false;
            CanvasGroup.alpha = 0f;
            CanvasGroup.interactable = false;
            Screen.localScale = Vector3.zero;
            HideCanvasGroupObject();
        }

        private void HideCanvasGroupObject() {
            // The screen's own object stays active, so it keeps its event listeners.
            if (CanvasGroup.gameObject != gameObject)
                CanvasGroup.gameObject.SetActive(false);
        }
        #endregion

        #region Open/Close
        public virtual void Open() {
            if (m_IsOpen)
                return;
            if (!gameObject.activeSelf)
                gameObject.SetActive(true);
            OnScreenOpenStart();
            CanvasGroup.gameObject.SetActive(true);
            AnimateCanvasGroupAlpha(1f, GroupAnimationInDuration, GroupEaseIn);
            AnimateScreenSize(OpenedSize, ScreenAnimationInDuration, ScreenEaseIn, OnScreenOpenEnd);
        }

        public virtual void Close() {
            if (!m_IsOpen)
                return;
            OnScreenCloseStart();
            CanvasGroup.interactable = false;
            AnimateCanvasGroupAlpha(0f, GroupAnimationOutDuration, GroupEaseOut);
            AnimateScreenSize(Vector3.zero, ScreenAnimationOutDuration, ScreenEaseOut, OnScreenCloseEnd);
        }

        protected virtual void OnScreenOpenStart() {
            m_IsOpen = true;
            if (MenuManager != null)
                MenuManager.OnMenu_ScreenOpenStart(this);
            else if (LifeCycleManager.Instance != null)
                LifeCycleManager.Instance.OnMenu_ScreenOpenStart(this);
        }

        protected virtual void OnScreenOpenEnd() {
            CanvasGroup.interactable = true;
            if (MenuManager != null)
                MenuManager.OnMenu_ScreenOpenEnd(this);
            else if (LifeCycleManager.Instance != null)
                LifeCycleManager.Instance.OnMenu_ScreenOpenEnd(this);
        }

        protected virtual void OnScreenCloseStart() {
            m_IsOpen = false;
            if (MenuManager != null)
                MenuManager.OnMenu_ScreenCloseStart(this);
            else if (LifeCycleManager.Instance != null)
                LifeCycleManager.Instance.OnMenu_ScreenCloseStart(this);
        }

        protected virtual void OnScreenCloseEnd() {
            // The fade may last longer than the scale; the screen is closed when the scale ends.
            KillTween(ref m_GroupTween);
            CanvasGroup.alpha = 0f;
            CanvasGroup.interactable = false;
            HideCanvasGroupObject();
            if (MenuManager != null)
                MenuManager.OnMenu_ScreenCloseEnd(this);
            else if (LifeCycleManager.Instance != null)
                LifeCycleManager.Instance.OnMenu_ScreenCloseEnd(this);
        }
        #endregion

        #region Animation
        protected void AnimateCanvasGroupAlpha(float i_Alpha, float i_Duration, Ease i_Ease) {
            KillTween(ref m_GroupTween);
            m_GroupTween = CanvasGroup.DOFade(i_Alpha, i_Duration).SetEase(i_Ease).SetUpdate(true)
                .OnComplete(() => { m_GroupTween = null; });
        }

        protected void AnimateScreenSize(Vector3 i_Size, float i_Duration, Ease i_Ease, Action i_OnComplete = null) {
            KillTween(ref m_ScreenTween);
            m_ScreenTween = Screen.DOScale(i_Size, i_Duration).SetEase(i_Ease).SetUpdate(true)
                .OnComplete(() => {
                    m_ScreenTween = null;
                    if (i_OnComplete != null)
                        i_OnComplete();
                });
        }

        private static void KillTween(ref Tween i_Tween) {
            // A killed tween never completes, so the callback of an interrupted open or close
            // does not run.
            if (i_Tween != null)
                i_Tween.Kill();
            i_Tween = null;
        }
        #endregion

        #region IInitializationEvents
        public virtual void OnInit_AppLaunch() {
            InitOnce();
        }

        public virtual void OnInit_Init() { }
        #endregion

        #region ICoreLoopEvents
        public virtual void OnCoreLoop_Awake() {
            InitOnce();
            GamePlayReset();
        }

        public virtual void OnCoreLoop_Start() { }
        public virtual void OnCoreLoop_End() { }
        public virtual void OnCoreLoop_Update() { }
        public virtual void OnCoreLoop_FixedUpdate() { }
        #endregion

        #region IGameLoopEvents
        public virtual void OnGame_ModeSelection(eGameMode i_GameMode) { }
        public virtual void OnGame_Start() { }

        public virtual void OnGame_Reset() {
            GamePlayReset();
        }

        public virtual void OnGame_Pause() { }
        public virtual void OnGame_UnPause() { }
        public virtual void OnGame_Continue() { }
        public virtual void OnGame_OnGamePreOver() { }
        public virtual void OnGame_OnGameOver() { }
        #endregion
    }
}
