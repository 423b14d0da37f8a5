/*
 * Base MonoBehaviour for moving entities that forwards Unity's Start, Update and OnDestroy to
 * overridable lowercase methods and keeps a list of EntityStateBase objects. States call back into
 * stateCompleted and stateStepStarted, which subclasses override to react or to switch floors.
 */
using System.Collections.Generic;
using UnityEngine;

public class EntityBase : MonoBehaviour
{
    public float velocity;
    protected Floor mActiveFloor;
    protected List<EntityStateBase> mStates;

    public Floor activeFloor { get { return mActiveFloor; } }

    // Start is called before the first frame update
    void Start()
    {
        start();
    }

    protected virtual void start() {
        // The list is created only if it is absent, so subclasses call base.start() first and then
        // add their states.
        if (mStates == null) {
            mStates = new List<EntityStateBase>();
        }
    }

    private void OnDestroy() {
        onDestroy();
    }

    protected virtual void onDestroy() {
        
    }

    // Update is called once per frame
    void Update()
    {
        update();
    }
    
    protected virtual void update() {
        
    }

    public virtual void stateCompleted(EntityStateBase aEntityState) {

    }

    public virtual void stateStepStarted(EntityStateBase aEntityState) {

    }

    /// <summary>
    /// Returns the first active state in list order, or null when none is active.
    /// </summary>
    protected EntityStateBase getActiveState() {
        foreach(EntityStateBase i_state in mStates) {
            if (i_state.active) {
                return i_state;
            }
        }

        return null;
    }

    protected EntityStateBase getState(EntityStateBase.Type aType) {
        foreach(EntityStateBase i_state in mStates) {
            if (i_state.stateType == aType) {
                return i_state;
            }
        }

        return null;
    }

    protected EntityStateBase getState(string aName) {
        foreach(EntityStateBase i_state in mStates) {
            if (i_state.name.Equals(aName)) {
                return i_state;
            }
        }

        return null;
    }

    /// <summary>
    /// Every state is cleared before the chosen one is set, so deactivating setters such as tween
    /// kills run first.
    /// </summary>
    protected void activateState(EntityStateBase aActiveState) {
        foreach(EntityStateBase i_state in mStates) {
            i_state.active = false;
        }
        aActiveState.active = true;
    }
}
