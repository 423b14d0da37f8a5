/*
 * Holds the per-message settings MessageBox reads: which buttons show and which close it, a
 * callback for each button and for each open/close animation stage, the modal background,
 * animation switches, scale and local position. Every setter returns the same instance so calls
 * chain, e.g. MessageBox.Builder().SetActiveButtons(eMessageBoxButtons.Yes |
 * eMessageBoxButtons.No).SetYesButtonCallBack(onYes). Button sets are eMessageBoxButtons flags
 * combined with |.
 */
using UnityEngine;
using UnityEngine.Events;

namespace LorvaTor
{
    public class MessageBoxConfig
    {
        /// <summary>
        /// MessageBox tests each button's bit with &amp;, so a button is visible only when its bit
        /// is set here.
        /// </summary>
        public eMessageBoxButtons ActiveButtons;
        /// <summary>
        /// Buttons whose click closes the box after running their own callback.
        /// </summary>
        public eMessageBoxButtons ClosingButtons;
        /// <summary>
        /// Handed to the buttons as given; a button left without one only closes the box if it is
        /// in ClosingButtons.
        /// </summary>
        public UnityAction OkButtonCallBack;
        public UnityAction YesButtonCallBack;
        public UnityAction NoButtonCallBack;
        public UnityAction NextButtonCallBack;
        /// <summary>
        /// MessageBox runs these four through InvokeSafe at the start and end of opening and
        /// closing.
        /// </summary>
        public UnityAction OnOpenStartCallback;
        public UnityAction OnOpenEndCallback;
        public UnityAction OnCloseStartCallback;
        public UnityAction OnCloseEndCallback;
        /// <summary>
        /// By default the background blocks the screen and both animations play.
        /// </summary>
        public bool IsBgModalActive = true;
        public bool IsAnimateIn = true;
        public bool IsAnimateOut = true;
        /// <summary>
        /// Uniform scale; MessageBox turns it into Vector3.one * Size, so 2 doubles the box.
        /// </summary>
        public float Size = 1;
        /// <summary>
        /// Vector3.zero converts implicitly to a zero Vector2.
        /// </summary>
        public Vector2 LocalPosition = Vector3.zero;
        /// <summary>
        /// Defaults give a box showing only Ok, with all four buttons closing it.
        /// </summary>
        public MessageBoxConfig(eMessageBoxButtons i_ActiveButtons = eMessageBoxButtons.Ok, eMessageBoxButtons i_ClosingButtons = eMessageBoxButtons.Ok | eMessageBoxButtons.Yes | eMessageBoxButtons.No | eMessageBoxButtons.Next)
        {
            ActiveButtons = i_ActiveButtons;
            ClosingButtons = i_ClosingButtons;
        }
        public MessageBoxConfig SetSize(float i_Size)
        {
            Size = i_Size;
            return this;
        }
        public MessageBoxConfig SetLocalPosition(float i_X, float i_Y)
        {
            LocalPosition = new Vector2(i_X, i_Y);
            return this;
        }
        public MessageBoxConfig SetIsAnimateIn(bool i_IsActive)
        {
            IsAnimateIn = i_IsActive;
            return this;
        }
        public MessageBoxConfig SetIsAnimateOut(bool i_IsActive)
        {
            IsAnimateOut = i_IsActive;
            return this;
        }
        /// <summary>
        /// MessageBox.ToggleBgModal reads IsBgModalActive back from the returned instance after
        /// this flip.
        /// </summary>
        public MessageBoxConfig ToggleBgModal()
        {
            SetBgModalActive(!IsBgModalActive);
            return this;
        }
        public MessageBoxConfig SetBgModalActive(bool i_IsActive)
        {
            IsBgModalActive = i_IsActive;
            return this;
        }
        public MessageBoxConfig SetActiveButtons(eMessageBoxButtons i_ActiveButtons)
        {
            ActiveButtons = i_ActiveButtons;
            return this;
        }
        public MessageBoxConfig SetClosingButtons(eMessageBoxButtons i_ClosingButtons)
        {
            ClosingButtons = i_ClosingButtons;
            return this;
        }
        public MessageBoxConfig SetOkButtonCallBack(UnityAction i_OkButtonCallBack)
        {
            OkButtonCallBack = i_OkButtonCallBack;
            return this;
        }
        public MessageBoxConfig SetYesButtonCallBack(UnityAction i_YesButtonCallBack)
        {
            YesButtonCallBack = i_YesButtonCallBack;
            return this;
        }
        public MessageBoxConfig SetNoButtonCallBack(UnityAction i_NoButtonCallBack)
        {
            NoButtonCallBack = i_NoButtonCallBack;
            return this;
        }
        public MessageBoxConfig SetNextButtonCallBack(UnityAction i_NextButtonCallBack)
        {
            NextButtonCallBack = i_NextButtonCallBack;
            return this;
        }
        public MessageBoxConfig SetOnOpenStartCallback(UnityAction i_OnOpenedCallback)
        {
            OnOpenStartCallback = i_OnOpenedCallback;
            return this;
        }
        public MessageBoxConfig SetOnOpenEndCallback(UnityAction i_OnOpenedCallback)
        {
            OnOpenEndCallback = i_OnOpenedCallback;
            return this;
        }
        public MessageBoxConfig SetOnCloseStartCallback(UnityAction i_OnClosedCallback)
        {
            OnCloseStartCallback = i_OnClosedCallback;
            return this;
        }
        public MessageBoxConfig SetOnCloseEndCallback(UnityAction i_OnClosedCallback)
        {
            OnCloseEndCallback = i_OnClosedCallback;
            return this;
        }
    }
}
