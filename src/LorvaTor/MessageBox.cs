/*
 * A single reusable on-screen message box, set up for each message by a MessageBoxConfig.
 * Open(string, config) activates the object and starts a coroutine. If another message is showing,
 * the coroutine waits. It then sets the text, modal background, size, position and button
 * listeners, and animates the box in. Buttons in the config's closing set close the box. Its
 * close-end hook frees the box for the next waiting message and deactivates the object only when
 * nobody is waiting. The config's open and close callbacks run at the start and end of each
 * animation.
 */
using System.Collections;
using LorvaTor;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

namespace LorvaTor
{
    public class MessageBox : MenuScreenBase
    {
        #region Properties

        private Button[] _Buttons;
        /// <summary>
        /// Rebuilt whenever the cache is null or empty; entries can still be null before SetRefs
        /// has run, which clearAllListeners allows for.
        /// </summary>
        private Button[] m_Buttons
        {
            get
            {
                if (_Buttons == null || _Buttons.Length == 0)
                    _Buttons = new[] {Ok, Yes, No, Next};
                return _Buttons;
            }
        }
        [Header("References")]
        [NotNull][ReadOnly] public Text MessageText;
        [NotNull][ReadOnly] public Image Background;

        [Header("Callbacks")]
        [NotNull][ReadOnly] public Button Ok;
        [NotNull][ReadOnly] public Button Yes;
        [NotNull][ReadOnly] public Button No;
        [NotNull][ReadOnly] public Button Next;

        /// <summary>
        /// The open and close hooks read this, so it must be set before Open() runs; OpenCoroutine
        /// assigns it just before.
        /// </summary>
        [ShowInInspector] [ReadOnly] private MessageBoxConfig CurrentMessageBoxConfig;
        /// <summary>
        /// False while a message is shown or an animated resize runs; queued OpenCoroutine calls
        /// wait for it to become true again.
        /// </summary>
        [ShowInInspector] [ReadOnly] private bool m_IsAvailable = true;
        /// <summary>
        /// Number of OpenCoroutine calls currently suspended, waiting for the box to free up.
        /// </summary>
        [ShowInInspector] [ReadOnly] private int m_WaitingCount;
       
        [BoxGroup("Debug")] public float Size = 1;
        [BoxGroup("Debug")] public Vector2 Position = Vector2.zero;
#endregion

        #region Methods
        protected override int GetExecutionOrder()
        {
            return -2098;
        }
        protected override void SetRefs()
        {
            base.SetRefs();
            Background = CanvasGroup.GetComponent<Image>();
            // These lookups go by child name under the CanvasGroup, so the objects must keep these
            // names.
            MessageText = CanvasGroup.transform.FindDeepChild<Text>("Message Text");
            Ok = CanvasGroup.transform.FindDeepChild<Button>("Ok Button");
            Yes = CanvasGroup.transform.FindDeepChild<Button>("Yes Button");
            No = CanvasGroup.transform.FindDeepChild<Button>("No Button");
            Next = CanvasGroup.transform.FindDeepChild<Button>("Next Button");
        }
        public override void Open()
        {
            OnScreenOpenStart();
            CanvasGroup.gameObject.SetActive(true);
            // With IsAnimateIn false, the durations are 0 and the box appears at once;
            // OnScreenOpenEnd is still passed as the completion callback in both cases.
            AnimateCanvasGroupAlpha(1, CurrentMessageBoxConfig.IsAnimateIn ? GroupAnimationInDuration : 0f, GroupEaseIn);
            AnimateScreenSize(OpenedSize, CurrentMessageBoxConfig.IsAnimateIn ? ScreenAnimationInDuration : 0f, ScreenEaseIn, OnScreenOpenEnd);
        }
        protected override void OnScreenOpenStart()
        {
            base.OnScreenOpenStart();
            CurrentMessageBoxConfig.OnOpenStartCallback.InvokeSafe();
        }
        protected override void OnScreenOpenEnd()
        {
            base.OnScreenOpenEnd();
            CurrentMessageBoxConfig.OnOpenEndCallback.InvokeSafe();
        }
        public override void Close()
        {
            OnScreenCloseStart();
            // Disabled before the fade so buttons cannot be pressed again while the box closes.
            CanvasGroup.interactable = false;
            AnimateCanvasGroupAlpha(0, CurrentMessageBoxConfig.IsAnimateOut ? GroupAnimationOutDuration : 0f, GroupEaseOut);
            AnimateScreenSize(Vector3.zero, CurrentMessageBoxConfig.IsAnimateOut ? ScreenAnimationOutDuration : 0f, ScreenEaseOut, OnScreenCloseEnd);
        }

        protected override void OnScreenCloseStart()
        {
            base.OnScreenCloseStart();
            CurrentMessageBoxConfig.OnCloseStartCallback.InvokeSafe();
        }
        protected override void OnScreenCloseEnd()
        {
            base.OnScreenCloseEnd();
            // Deactivating would stop the coroutines of the messages waiting for this box.
            if (m_WaitingCount == 0)
                gameObject.SetActive(false);
            // Freeing the box here lets a waiting OpenCoroutine proceed; the listeners of the
            // finished message are then dropped.
            m_IsAvailable = true;
            clearAllListeners();
            CurrentMessageBoxConfig.OnCloseEndCallback.InvokeSafe();
        }
        public static MessageBoxConfig Builder()
        {
            // Default config: only Ok is shown, and every button closes the box.
            return new MessageBoxConfig(eMessageBoxButtons.Ok, eMessageBoxButtons.Ok | eMessageBoxButtons.Yes | eMessageBoxButtons.No | eMessageBoxButtons.Next);
        }
        public void Open(string i_Message)
        {
            Open(i_Message, Builder());
        }
        public void Open(string i_Message, MessageBoxConfig i_MessageBoxConfig)
        {
            // The object is activated first, because Unity cannot start a coroutine on an inactive
            // GameObject.
            gameObject.SetActive(true);
            StartCoroutine(OpenCoroutine(i_Message, i_MessageBoxConfig));
        }
        public IEnumerator OpenCoroutine(string i_Message, MessageBoxConfig i_MessageBoxConfig)
        {
            if (!m_IsAvailable)
            {
                // The counter stays raised while waiting, so a close that happens meanwhile keeps
                // the object active.
                m_WaitingCount++;
                yield return new WaitUntil(() => m_IsAvailable);
                m_WaitingCount--;
            }

            // Claimed before any setup so another caller starting now will queue behind this
            // message.
            m_IsAvailable = false;
            MessageText.text = i_Message;
            CurrentMessageBoxConfig = i_MessageBoxConfig;
            SetMessageBoxExtras(i_MessageBoxConfig);
            SetButtons(i_MessageBoxConfig);
            Open();
        }
        public void SetMessageBoxExtras(MessageBoxConfig i_MessageBoxConfig)
        {
            SetBgModalActive(i_MessageBoxConfig.IsBgModalActive);
            SetSize(i_MessageBoxConfig.Size, false);
            SetPosition(i_MessageBoxConfig.LocalPosition);
        }
        public void SetBgModalActive(bool i_Active)
        {
            Background.enabled = i_Active;
        }
        public void SetButtons(MessageBoxConfig i_MessageBoxConfig, string i_Message = "")
        {
            // The default empty message keeps whatever text is already shown.
            if (i_Message != string.Empty)
                MessageText.text = i_Message;

            // Cleared first so callbacks from the previous message do not stack on the buttons.
            clearAllListeners();
            addListener(Ok, i_MessageBoxConfig.OkButtonCallBack, eMessageBoxButtons.Ok, i_MessageBoxConfig);
            addListener(Yes, i_MessageBoxConfig.YesButtonCallBack, eMessageBoxButtons.Yes, i_MessageBoxConfig);
            addListener(No, i_MessageBoxConfig.NoButtonCallBack, eMessageBoxButtons.No, i_MessageBoxConfig);
            addListener(Next, i_MessageBoxConfig.NextButtonCallBack, eMessageBoxButtons.Next, i_MessageBoxConfig);
        }
        private void addListener(Button i_Button, UnityEngine.Events.UnityAction i_ButtonCallback, eMessageBoxButtons i_ButtonType, MessageBoxConfig i_MessageBoxConfig)
        {
            // The config callback is added before Close, so it runs first when the button is
            // clicked.
            i_Button.AddListener(i_ButtonCallback);
            // Flag test: with ClosingButtons Ok|No, Ok and No close the box while Yes leaves it
            // open.
            if ((i_MessageBoxConfig.ClosingButtons & i_ButtonType) == i_ButtonType)
            {
                i_Button.AddListener(Close);
                // After a closing click the button drops all of its listeners, so a second click
                // does nothing.
                i_Button.AddListener(() => i_Button.onClick.RemoveAllListeners());
            }
            // A button is shown only when its bit is in ActiveButtons, whether or not it has a
            // callback.
            i_Button.gameObject.SetActive((i_MessageBoxConfig.ActiveButtons & i_ButtonType) == i_ButtonType);
        }
        private void clearAllListeners()
        {
            foreach (var button in m_Buttons)
                if(button != null)
                    button.onClick.RemoveAllListeners();
        }
        public void SetSize(float i_Size, bool i_Animate = false, bool i_SetWithoutAnimation = false)
        {
            // OpenedSize is the scale Open animates to, so without either flag the new size
            // applies only at the next Open.
            OpenedSize = Vector3.one * i_Size;
            if (i_Animate)
            {
                // During an animated resize the box is unavailable and not interactive;
                // OnSetSizeEnd restores both.
                m_IsAvailable = CanvasGroup.interactable = false;
                AnimateScreenSize(OpenedSize, ScreenAnimationInDuration, ScreenEaseIn, OnSetSizeEnd);
            }
            else if (i_SetWithoutAnimation)
                Screen.localScale = Vector3.one * i_Size;
        }
        private void OnSetSizeEnd()
        {
            CanvasGroup.interactable = true;
            // Available again only when the box is not open, since an open box is still held by
            // its message.
            m_IsAvailable = !IsOpen;
        }
        public void SetPosition(Vector2 i_LocalPosition)
        {
            Screen.transform.localPosition = i_LocalPosition;
        }
#region Debug
        [Button][BoxGroup("Debug")] private void SetSize()     { SetSize(Size, true); }
        [Button][BoxGroup("Debug")] private void SetPosition() { SetPosition(Position); }
        [Button][BoxGroup("Debug")]
        private void ResetSizeAndPosition()
        {
            Size = 1;
            Position = Vector2.zero;
            SetPosition();
            SetSize();
        }
        [Button]
        [BoxGroup("Debug")]
        public void ToggleBgModal()
        {
            // Flips the flag stored in the current config and applies the result to the
            // background.
            SetBgModalActive(CurrentMessageBoxConfig.ToggleBgModal().IsBgModalActive);
        }
#endregion
        #endregion
    }
}
