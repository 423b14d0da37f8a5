/*
 * Base class for entity states that holds the owning entity, a name used for lookup and two flags.
 * Setting active also sets played, while stop and restart change only played, so a state can stay
 * active while paused.
 */
using UnityEngine;

public class EntityStateBase
{
    public enum Type {
        BASE,
        GOTO_POSITION,
        GOTO_STAIRS_UP_STEP_01,
        GOTO_STAIRS_UP_STEPS,
        GOTO_STAIRS_DOWN_STEP_01,
        GOTO_STAIRS_DOWN_STEPS,
        GOTO_STAIRS_STEP,
        GOTO_POSITION_02,
        EMPTY
    }
    protected bool mActive;
    protected string mName;
    protected EntityBase mEntityBase;
    protected bool mPlayed;

    public string name { get { return mName; } }
    public virtual Type stateType { get { return Type.BASE; } }
    public virtual bool active {
        get {
            return mActive;
        }
        set {
            // played follows active here, and stop() and restart() later change it on its own.
            mActive = value;
            mPlayed = value;
        } 
    }
    public virtual bool played {
        get {
            return mPlayed;
        }
    }

    public EntityStateBase(EntityBase aEntityBase, string aName) {
        mActive = false;
        mName = aName;
        mEntityBase = aEntityBase;
    }
    
    public virtual void update() {
        
    }

    public virtual void stop() {
        mPlayed = false;
    }

    public virtual void restart() {
        mPlayed = true;
    }
}
