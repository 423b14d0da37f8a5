/*
 * Turns raw mouse or touch input into clicks, double clicks, holds, presses and drags, and
 * forwards each one to LifeCycleManager.Instance; it also opens a quit dialog on Escape. Mouse
 * down and up arrive from InputBehaviour. While the button is held, OnCoreLoop_Update advances
 * timers to raise hold, press and drag, and a click timer decides between a single and a double
 * click. Shared fields hold the pending click count, the clicked object, the pressing and dragging
 * flags and the pointer positions. When Active is false, every event method returns before
 * forwarding anything or changing state.
 */
using Sirenix.OdinInspector;
using UnityEngine;

namespace LorvaTor
{
    /****************************************************************************
     * Handles every input(mouse,keyboard) in the game.                         *
    *****************************************************************************/
    public class InputManagerBase : LifeCycleAttacher, IMouseInputEvents, IKeyboardInputEvents, ICoreLoopEvents, IInitializationEvents
    {
        [Header("Configuration")]
        public bool Active = true;

        /// <summary>
        /// When false, the pending-click timer also runs while the button is held, so a first click
        /// still fires if the second touch becomes a hold. When true, it runs only after release,
        /// and because a press clears the count, that pending click is dropped.
        /// </summary>
        [Tooltip("If we hold on the second down should it trigger click and hold or just hold?")]
        public bool IndependantClickAndPress;
        /// <summary>
        /// When true, a drag ends once the pointer rests for TimeToPressAfterDrag and the hold then
        /// counts as a press. When false, a drag lasts until release, and DistanceToStartDrag
        /// decides when it starts.
        /// </summary>
        public bool ResetDragIfIdle = true;

        /// <summary>
        /// The window is timed from the first mouse-down, because the timer also runs while held.
        /// With 0.25, a 0.1 s tap leaves about 0.15 s for the second tap.
        /// </summary>
        [Header("Double Click")]
        public float TimeToDoDoubleClick = 0.25f;

        [Header("Press")]
        public float TimeToStartPress = 0.5f;
        public float TimeToPressAfterDrag = 0.5f;

        [Header("Drag")]
        public float DistanceToStartDrag = 0.5f;
        public float MinDistanceToDeltaDrag = 0.5f;

        [Header("States")]
        [ShowInInspector]
        private eMouseState MouseState;
        [ReadOnly]
        public GameObject ObjectClicked;
        [ReadOnly]
        public bool m_IsPressing;
        [ReadOnly]
        public bool m_isDraging;
        private float m_CurrTimeToDoDoubleClick;

        /// <summary>
        /// Counts releases that were not a press or a drag since the last Click, DoubleClick or
        /// Press; a value of 1 means the code is waiting to see whether a second tap comes.
        /// </summary>
        private int m_NumClicks;
        private float m_CurrTimeToStartPress;
        private float m_CurrTimetoPressAfterDragIdle;

        private Vector2 m_DraggedVector;
        private Vector2 m_DeltaDragVector;
        private Vector2 m_MouseDownPos;
        private Vector2 m_MouseLastPos;

        #region Initial
        protected override int GetExecutionOrder()
        {
            return -3000;
        }
        public void OnInit_AppLaunch()
        {
        }

        public void OnInit_Init()
        {
            Active = true;
        }
        #endregion

        #region CoreLoop
        public virtual void OnCoreLoop_Awake() { }
        public virtual void OnCoreLoop_Start() { }
        public virtual void OnCoreLoop_End() { }

        public virtual void OnCoreLoop_Update()
        {
            // The quit dialog opens only when the menu screens and message box exist. Its open and
            // close callbacks pause and resume the game through GameManager, No only closes it,
            // and Yes quits the application.
            if (Input.GetKeyDown(KeyCode.Escape) && MenuManager.MenuScreensRefs != null 
                && MenuManager.MenuScreensRefs.MessageBox != null)
            {
                MenuManager.MenuScreensRefs.MessageBox.Open("Do you want to quit?",
                    MessageBox.Builder()
                    .SetOnOpenStartCallback(() => GameManager.OnQuitMenuOpen())
                    .SetOnCloseEndCallback(() => GameManager.OnQuitMenuClose())
                    .SetActiveButtons(eMessageBoxButtons.Yes | eMessageBoxButtons.No)
                    .SetClosingButtons(eMessageBoxButtons.No)
                    .SetYesButtonCallBack(() => Utils.QuitApplication())
                    );
            }

            if (MouseState == eMouseState.Down)
            {
                // While a click is pending without IndependantClickAndPress, ClickTimer below
                // advances the double-click timer, so it is advanced here only otherwise.
                if (IndependantClickAndPress || m_NumClicks == 0)
                    m_CurrTimeToDoDoubleClick += Time.deltaTime;
                m_CurrTimeToStartPress += Time.deltaTime;

                // Once TimeToStartPress has passed, Press is raised on every frame that the button
                // stays held with no drag active, not just once.
                if (m_CurrTimeToStartPress > TimeToStartPress && !m_isDraging)
                {
                    OnMouse_Press(ObjectClicked);
                }

                OnMouse_Hold(ObjectClicked);
                SetDrag();
            }
            //In case he pressed, and to release he also clicked as well.
            else if (MouseState == eMouseState.Up && IndependantClickAndPress )
            {
                ClickTimer();
            }
            //If he clicked once and he not pressing again
            if(!IndependantClickAndPress)
            {
                ClickTimer();
            }
        }

        private void ClickTimer()
        {
            // Click fires when no second counted release arrives within TimeToDoDoubleClick; it
            // clears the count, so it fires only once per tap.
            if (m_NumClicks > 0)
            {
                m_CurrTimeToDoDoubleClick += Time.deltaTime;
                if (m_CurrTimeToDoDoubleClick > TimeToDoDoubleClick)
                { OnMouse_Click(ObjectClicked); }
            }
        }

        private void SetDrag()
        {
            // DraggedVector is the total move since the mouse-down or the drag start, in screen
            // pixels; DeltaDragVector is this frame's move, and it is the value Drag reports.
            m_DraggedVector = (Vector2)Input.mousePosition - m_MouseDownPos;
            m_DeltaDragVector = (Vector2)Input.mousePosition - m_MouseLastPos;
            m_MouseLastPos = Input.mousePosition;

            if (ResetDragIfIdle)
            {
                // A frame move under MinDistanceToDeltaDrag counts as resting. After
                // TimeToPressAfterDrag of rest the drag ends and pressing is set, so the release
                // will not count as a click, and Press can fire on the next frames.
                if (m_DeltaDragVector.magnitude < MinDistanceToDeltaDrag)
                {
                    m_CurrTimetoPressAfterDragIdle += Time.deltaTime;
                    if (m_CurrTimetoPressAfterDragIdle > TimeToPressAfterDrag)
                    {
                        m_isDraging = false;
                        m_IsPressing = true;
                    }
                }
                else
                {
                    m_CurrTimetoPressAfterDragIdle = 0;
                    if (!m_isDraging)
                    {
                        // Any larger frame move starts a drag at once and rebases the down
                        // position, so DraggedVector is then measured from here.
                        m_isDraging = true;
                        m_IsPressing = false;
                        m_MouseDownPos = m_MouseLastPos = Input.mousePosition;
                    }
                }
            }
            else
            {
                // Without the idle reset, a drag starts once the pointer is more than
                // DistanceToStartDrag from the down point and has moved this frame; it then stays
                // on until release.
                if (m_DraggedVector.magnitude > DistanceToStartDrag && m_DeltaDragVector.magnitude > 0)
                {
                    m_isDraging = true;
                }
            }

            if (m_isDraging)
            {
                OnMouse_Drag(ObjectClicked, m_DeltaDragVector);
            }
        }



        public virtual void OnCoreLoop_FixedUpdate() { }
        #endregion

        #region Mouse
        public virtual void OnMouse_Down(GameObject i_ObjectClicked)
        {
            if (!Active)
                return;
            LifeCycleManager.Instance.OnMouse_Down(i_ObjectClicked);

            ObjectClicked = i_ObjectClicked;
            MouseState = eMouseState.Down;
            // Both positions start at the touch point. The double-click timer restarts only when
            // no click is pending, so a second tap is timed against the first.
            m_MouseDownPos = m_MouseLastPos = Input.mousePosition;
            if (m_NumClicks == 0)
                m_CurrTimeToDoDoubleClick = 0;
        }
        public virtual void OnMouse_Hold(GameObject i_ObjectClicked)
        {
            if (!Active)
                return;
            LifeCycleManager.Instance.OnMouse_Hold(i_ObjectClicked);
        }

        public virtual void OnMouse_Up(GameObject i_ObjectClicked)
        {
            if (!Active)
                return;
            LifeCycleManager.Instance.OnMouse_Up(i_ObjectClicked);

            // Releases that end a drag or a press are not counted as clicks. The second counted
            // release raises DoubleClick at once, without waiting for the timer.
            if (!m_isDraging && !m_IsPressing)
            {
                ++m_NumClicks;
            }

            MouseState = eMouseState.Up;
            m_IsPressing = false;
            m_CurrTimeToStartPress = 0;
            m_CurrTimetoPressAfterDragIdle = 0;
            m_isDraging = false;

            if (m_NumClicks == 2)
            {
                OnMouse_DoubleClick(i_ObjectClicked);
            }
        }

        public virtual void OnMouse_Click(GameObject i_ObjectClicked)
        {
            if (!Active)
                return;
            LifeCycleManager.Instance.OnMouse_Click(i_ObjectClicked);
            m_NumClicks = 0;
            ObjectClicked = null;
        }

        public virtual void OnMouse_DoubleClick(GameObject i_ObjectClicked)
        {
            if (!Active)
                return;
            LifeCycleManager.Instance.OnMouse_DoubleClick(i_ObjectClicked);
            m_NumClicks = 0;
            ObjectClicked = null;
        }

        public virtual void OnMouse_Press(GameObject i_ObjectClicked)
        {
            if (!Active)
                return;
            LifeCycleManager.Instance.OnMouse_Press(i_ObjectClicked);
            // Marks the gesture as a press and drops any pending click, so the release raises
            // neither Click nor DoubleClick.
            m_IsPressing = true;
            m_NumClicks = 0;
        }

        public virtual void OnMouse_Drag(GameObject i_ObjectClicked, Vector2 i_DeltaVector)
        {
            if (!Active)
                return;
            LifeCycleManager.Instance.OnMouse_Drag(i_ObjectClicked, i_DeltaVector);
        }

        #endregion

        #region Keyboard

        public virtual void OnKeyboard_KeyDown(KeyCode i_KeyCode)
        {
            if (!Active)
                return;
            LifeCycleManager.Instance.OnKeyboard_KeyDown(i_KeyCode);
        }
        public virtual void OnKeyboard_KeyHold(KeyCode i_KeyCode)
        {
            if (!Active)
                return;
            LifeCycleManager.Instance.OnKeyboard_KeyHold(i_KeyCode);
        }
        public virtual void OnKeyboard_KeyUp(KeyCode i_KeyCode)
        {
            if (!Active)
                return;
            LifeCycleManager.Instance.OnKeyboard_KeyUp(i_KeyCode);
        }

        #endregion
    }
}
