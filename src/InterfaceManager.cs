/*
 * Acts as a global event hub between UI controls and gameplay. Buttons and menus call the trigger
 * methods, and any system that cares subscribes with the matching add method and unsubscribes with
 * remove. A single instance is created lazily by getInstance and is kept in a static field, so
 * subscriptions persist across scene loads until removed. Every event starts with an empty
 * delegate, which lets each trigger be invoked with no subscribers and without a null check.
 * Triggers run subscribers synchronously, in the order they were added.
 */
using UnityEngine;

public class InterfaceManager
{
    /// <summary>
    /// Created on the first getInstance call and never replaced afterwards.
    /// </summary>
    private static InterfaceManager sInstance;

    public delegate void SlashDownListener();
    public delegate void AimActivateListener();
    public delegate void AttackDownListener();
    public delegate void AttackUpListener();
    public delegate void SwitchWeaponListener();
    public delegate void PauseListener();
    public delegate void LandmineListener();
    public delegate void WelcomeMenuShownListener();
    public delegate void GameOverMenuShownListener();
    public delegate void ContinueMenuShownListener();
    /// <summary>
    /// The flag given to downRewardAddBullets is handed unchanged to every subscriber.
    /// </summary>
    public delegate void RewardAddBulletsListener(bool aVideoIsReady);
    public delegate void RewardGameCointinueListener();
    public delegate void DownUpgradeWindowOpenListener();
    public delegate void DownUpgradeWindowCloseListener();

    /// <summary>
    /// Protected, so outside code goes through getInstance; a subclass could still construct its
    /// own instance.
    /// </summary>
    protected InterfaceManager()
    {
        
    }

    /// <summary>
    /// Each field is initialized with a no-op delegate. Removing every real subscriber leaves that
    /// no-op in place, so invocation never meets null.
    /// </summary>
    private event DownUpgradeWindowOpenListener mDownUpgradeWindowOpenListeners = delegate () { };
    private event DownUpgradeWindowCloseListener mDownUpgradeWindowCloseListeners = delegate () { };

    /// <summary>
    /// The placeholder takes a bool parameter because this event's signature carries the
    /// video-ready flag.
    /// </summary>
    private event RewardAddBulletsListener mRewardAddBulletsListeners = delegate (bool a) { };
    private event RewardGameCointinueListener mRewardGameCointinueListener = delegate () { };

    private event WelcomeMenuShownListener mWelcomeMenuShownListeners = delegate () { };
    private event GameOverMenuShownListener mGameOverMenuShownListeners = delegate () { };
    private event ContinueMenuShownListener mContinueMenuShownListeners = delegate () { };

    private event PauseListener mPauseListeners = delegate () { };
    /// <summary>
    /// Pause and unpause reuse the PauseListener signature but keep separate lists, so subscribing
    /// to one does not subscribe to the other.
    /// </summary>
    private event PauseListener mUnPauseListeners = delegate () { };

    private event LandmineListener mLandmineListeners = delegate () { };
    private event SwitchWeaponListener mSwitchWeaponListeners = delegate () { };
    private event SlashDownListener mSlashDownListeners = delegate () { };
    private event AimActivateListener mAimActivateListeners = delegate () { };
    private event AttackDownListener mAttackDownListeners = delegate () { };
    private event AttackUpListener mAttackUpListeners = delegate () { };

    /// <summary>
    /// Lazily creates the instance on the first call and returns that same instance on every later
    /// call.
    /// </summary>
    public static InterfaceManager getInstance()
    {
        if(sInstance == null)
        {
            sInstance = new InterfaceManager();
        }

        return sInstance;
    }

    public void switchWeaponDown()
    {
        // Like every trigger method here, this runs the subscribers synchronously on the caller's
        // thread, and an exception in one subscriber stops the rest from running.
        mSwitchWeaponListeners();
    }

    public void slashDown()
    {
        mSlashDownListeners();
    }

    public void aimActivate()
    {
        mAimActivateListeners();
    }

    public void attackDown()
    {
        mAttackDownListeners();
    }

    public void attackUp()
    {
        mAttackUpListeners();
    }

    /// <summary>
    /// This class keeps no paused flag of its own, so calling pauseDown twice notifies the
    /// subscribers twice.
    /// </summary>
    public void pauseDown()
    {
        mPauseListeners();
    }

    public void unPauseDown()
    {
        mUnPauseListeners();
    }

    public void lanmineDown()
    {
        mLandmineListeners();
    }

    public void welcomeMenuShown()
    {
        mWelcomeMenuShownListeners();
    }

    public void gameOverMenuShown()
    {
        mGameOverMenuShownListeners();
    }

    public void continueMenuShown()
    {
        mContinueMenuShownListeners();
    }

    public void downRewardAddBullets(bool aVideoIsReady)
    {
        mRewardAddBulletsListeners(aVideoIsReady);
    }

    public void downRewardContinue()
    {
        mRewardGameCointinueListener();
    }

    public void downUpgradeWindowOpen()
    {
        mDownUpgradeWindowOpenListeners();
    }

    public void downUpgradeWindowClose()
    {
        mDownUpgradeWindowCloseListeners();
    }

    /// <summary>
    /// Adding the same delegate twice registers it twice, so it runs twice per trigger. The
    /// matching remove takes out one registration at a time.
    /// </summary>
    public void addSlashDownListener(SlashDownListener aListener)
    {
        mSlashDownListeners += aListener;
    }

    public void removeSlashDownListener(SlashDownListener aListener)
    {
        // Removing a delegate that was never added leaves the list unchanged.
        mSlashDownListeners -= aListener;
    }

    public void addAimActivateListener(AimActivateListener aListener)
    {
        mAimActivateListeners += aListener;
    }

    public void removeAimActivateListener(AimActivateListener aListener)
    {
        mAimActivateListeners -= aListener;
    }

    public void addAttackDownListener(AttackDownListener aListener)
    {
        mAttackDownListeners += aListener;
    }

    public void removeAttackDownListener(AttackDownListener aListener)
    {
        mAttackDownListeners -= aListener;
    }

    public void addAttackUpListener(AttackUpListener aListener)
    {
        mAttackUpListeners += aListener;
    }

    public void removeAttackUpListener(AttackUpListener aListener)
    {
        mAttackUpListeners -= aListener;
    }

    public void addSwitchWeaponListener(SwitchWeaponListener aListener)
    {
        mSwitchWeaponListeners += aListener;
    }

    public void removeSwitchWeaponListener(SwitchWeaponListener aListener)
    {
        mSwitchWeaponListeners -= aListener;
    }

    /// <summary>
    /// The scene's GameManager registers here in Start and removes itself in OnDestroy.
    /// </summary>
    public void addPauseListener(PauseListener aListener)
    {
        mPauseListeners += aListener;
    }

    public void removePauseListener(PauseListener aListener)
    {
        mPauseListeners -= aListener;
    }

    public void addUnPauseListener(PauseListener aListener)
    {
        mUnPauseListeners += aListener;
    }

    public void removeUnPauseListener(PauseListener aListener)
    {
        mUnPauseListeners -= aListener;
    }

    public void addLandmineListener(LandmineListener aListener)
    {
        mLandmineListeners += aListener;
    }

    public void removeLandmineListener(LandmineListener aListener)
    {
        mLandmineListeners -= aListener;
    }

    public void addWelcomeMenuShownListener(WelcomeMenuShownListener aListener)
    {
        mWelcomeMenuShownListeners += aListener;
    }

    public void removeWelcomeMenuShownListener(WelcomeMenuShownListener aListener)
    {
        mWelcomeMenuShownListeners -= aListener;
    }

    public void addGameOverMenuShownListener(GameOverMenuShownListener aListener)
    {
        mGameOverMenuShownListeners += aListener;
    }

    public void removeGameOverMenuShownListener(GameOverMenuShownListener aListener)
    {
        mGameOverMenuShownListeners -= aListener;
    }

    public void addContinueMenuShownListener(ContinueMenuShownListener aListener)
    {
        mContinueMenuShownListeners += aListener;
    }

    public void removeContinueMenuShownListener(ContinueMenuShownListener aListener)
    {
        mContinueMenuShownListeners -= aListener;
    }

    public void addRewardAddBulletsListener(RewardAddBulletsListener aListener)
    {
        mRewardAddBulletsListeners += aListener;
    }

    public void removeRewardAddBulletsListener(RewardAddBulletsListener aListener)
    {
        mRewardAddBulletsListeners -= aListener;
    }

    /// <summary>
    /// Delegates registered here run whenever downRewardContinue is called.
    /// </summary>
    public void addRewardContinueGameListener(RewardGameCointinueListener aListener)
    {
        mRewardGameCointinueListener += aListener;
    }

    public void removeRewardContinueGameListener(RewardGameCointinueListener aListener)
    {
        mRewardGameCointinueListener -= aListener;
    }

    public void addDownUpgradeWindowCloseListener(DownUpgradeWindowCloseListener aListener)
    {
        mDownUpgradeWindowCloseListeners += aListener;
    }

    public void removeDownUpgradeWindowCloseListener(DownUpgradeWindowCloseListener aListener)
    {
        mDownUpgradeWindowCloseListeners -= aListener;
    }

    public void addDownUpgradeWindowOpenListener(DownUpgradeWindowOpenListener aListener)
    {
        mDownUpgradeWindowOpenListeners += aListener;
    }

    public void removeDownUpgradeWindowOpenListener(DownUpgradeWindowOpenListener aListener)
    {
        mDownUpgradeWindowOpenListeners -= aListener;
    }
}
