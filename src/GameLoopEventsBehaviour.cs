/*
 * Lets a UI button fire one IGameLoopEvents callback chosen in the ButtonBehaviour dropdown,
 * forwarding each one unchanged to Managers.Instance.Global.Game.
 */
using LorvaTor;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class GameLoopEventsBehaviour : ButtonBehaviour, LorvaTor.IGameLoopEvents
{
    #region GameEventsInterface
    protected override MethodInfo[] EventMethods { get { return typeof(LorvaTor.IGameLoopEvents).GetMethods(); } }

    //IGameLoopEvents
    public void OnGame_Continue() { Managers.Instance.Global.Game.OnGame_Continue(); }
    /// <summary>
    /// From a button click, i_GameMode arrives as the enum's default value, because ButtonBehaviour
    /// passes default arguments.
    /// </summary>
    public void OnGame_ModeSelection(eGameMode i_GameMode) { Managers.Instance.Global.Game.OnGame_ModeSelection(i_GameMode); }
    /// <summary>
    /// The only virtual callback here, so a subclass can change what happens before game over.
    /// </summary>
    public virtual void OnGame_OnGamePreOver() { Managers.Instance.Global.Game.OnGame_OnGamePreOver(); }
    public void OnGame_OnGameOver() { Managers.Instance.Global.Game.OnGame_OnGameOver(); }
    public void OnGame_Pause() { Managers.Instance.Global.Game.OnGame_Pause(); }
    public void OnGame_UnPause() { Managers.Instance.Global.Game.OnGame_UnPause(); }
    public void OnGame_Reset() { Managers.Instance.Global.Game.OnGame_Reset(); }
    public void OnGame_Start() { Managers.Instance.Global.Game.OnGame_Start(); }
    #endregion
}
