/*
 * Drives one play session of the scene. On load it clears per-session state in the shared
 * managers. It then subscribes to player, game-data, enemy and interface events and reacts by
 * switching Time.timeScale, spawning UI canvases from CanvasPrefabs, playing sounds and bending
 * music pitch during rage. Awake must run its resets before Start registers the callbacks.
 * OnDestroy removes every callback Start added, because the managers are static singletons that
 * outlive the scene. Weapon updates run from Update only after the game-start event has set
 * mGameStarted.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Supplies the music pitch, tween duration and sound used when rage starts and ends.
    /// </summary>
    public RageSetting rageSetting;

    public HeadshotEffectData headshotEffectData;
    public CanvasPrefabs canvasPrefabs;
    /// <summary>
    /// Names of sounds passed to MKAudioManager.playSound; one is picked at random on each loss.
    /// </summary>
    public List<string> gameOverSounds;

    /// <summary>
    /// Set by the game-start event; until then Update skips the weapon manager.
    /// </summary>
    private bool mGameStarted;
    /// <summary>
    /// Limits the continue offer to one per scene instance, so a second death in the same scene
    /// goes straight to game over.
    /// </summary>
    private bool mContinueShowed;

	private void Awake()
	{
        // The previous round's result is read here, before MKGameDataManager.reset below clears
        // it. Score, round coins and statistics are wiped only after a loss, so after a win they
        // carry into the next load.
        if(MKGameDataManager.getInstance().gameOverData.gameOver == true &&
            MKGameDataManager.getInstance().gameOverData.isGameWin == false)
        {
            MKScoreManager.getInstance().resetScore();
            MKCoinManager.getInstance().resetCoinCountRound();
            StatisticManager.getInstance().reset();
        }
        MKGameDataManager.getInstance().reset();
        EnemyManager.getInstance().reset();
        ScreenManager.getInstance().reset();
        LevelManager.getInstance().reset();
    }

	// Use this for initialization
	void Start ()
    {
        mContinueShowed = false;

        mGameStarted = false;

        MKAudioManager.getInstance().playMusic("music01");

        // Tweens the music pitch back to 1 so that a scene entered with altered pitch starts at
        // normal pitch.
        rageFinishCallback();
        WeaponManager.getInstance().landmineData.landmineReset();

        MrPlayerStateManager.getInstance().addMRPlayerDieListener(playerDieCallback);
        MrPlayerStateManager.getInstance().addMRPlayerRevivedListener(playerRevivedCallback);
        MrPlayerStateManager.getInstance().addRageStartListener(rageStartCallback);
        MrPlayerStateManager.getInstance().addRageFinishListener(rageFinishCallback);

        MKGameDataManager.getInstance().addGameStartListener(gameStartCallback);
        MKGameDataManager.getInstance().addGameOverListener(gameOverCallback);

        EnemyManager.getInstance().addHitListener(enemyHitCallback);

        InterfaceManager.getInstance().addPauseListener(pauseDownCallback);
        InterfaceManager.getInstance().addUnPauseListener(unPauseDownCallback);
    }

    /// <summary>
    /// The singleton managers hold these delegates beyond this object's lifetime. Without removal,
    /// a reloaded scene would still invoke callbacks on the destroyed instance.
    /// </summary>
    private void OnDestroy()
    {
        MrPlayerStateManager.getInstance().removeMRPlayerDieListener(playerDieCallback);
        MrPlayerStateManager.getInstance().removeMRPlayerRevivedListener(playerRevivedCallback);
        MrPlayerStateManager.getInstance().removeRageStartListener(rageStartCallback);
        MrPlayerStateManager.getInstance().removeRageFinishListener(rageFinishCallback);

        MKGameDataManager.getInstance().removeGameStartListener(gameStartCallback);
        MKGameDataManager.getInstance().removeGameOverListener(gameOverCallback);

        EnemyManager.getInstance().removeHitListener(enemyHitCallback);

        InterfaceManager.getInstance().removePauseListener(pauseDownCallback);
        InterfaceManager.getInstance().removeUnPauseListener(unPauseDownCallback);
    }

    // Update is called once per frame
    void Update()
    {
        // for game test

        // restart
        if(Application.isPlaying && Application.isEditor && Input.GetKeyDown(KeyCode.R))
        {
            // Editor-only test key: R reloads the active scene through MKAutoFade.
            MKAutoFade.LoadLevel(SceneManager.GetActiveScene().name);
        }

        // next level
        if(Application.isPlaying && Application.isEditor && Input.GetKeyDown(KeyCode.G))
        {
            // G advances the stored level id first, so the reload that follows builds the next
            // level.
            LevelManager.getInstance().nextLevel();
            MKAutoFade.LoadLevel(SceneManager.GetActiveScene().name);
        }

        if(mGameStarted)
        {
            WeaponManager.getInstance().update();
        }
    }

    private void playerDieCallback()
    {
        // On the first death with a reward video ready, time is frozen and the continue canvas
        // opens; revival then resumes play through playerRevivedCallback. Any other death reports
        // a loss directly.
        if(AdsManager.getInstance().isRewardVideoReady && mContinueShowed == false)
        {
            mContinueShowed = true;
            Time.timeScale = 0.0f;
            Instantiate(canvasPrefabs.continueCanvasPrefab);
        }
        else
        {
            // false marks the round as lost, which comes back to this class through
            // gameOverCallback.
            MKGameDataManager.getInstance().setGameOver(false);
        }
    }

    private void playerRevivedCallback()
    {
        Time.timeScale = 1.0f;
        Mediator.Instance.OnGame_Continue();
    }

    private void gameStartCallback()
    {
        mGameStarted = true;

        Instantiate(canvasPrefabs.gameMenuCanvasPrefab);
    }

    private void gameOverCallback(bool aIsGameWin)
    {
        // Restores time in case the continue offer had frozen it before the player gave up.
        Time.timeScale = 1.0f;

        if(aIsGameWin)
        {
            MKAudioManager.getInstance().playSound("levelComplete");
            Instantiate(canvasPrefabs.gameWinCanvasPrefab);
        }
        else
        {
            // Random.Range with int arguments excludes the upper bound, so any index from 0 to
            // Count-1 can be picked.
            MKAudioManager.getInstance().playSound(gameOverSounds[Random.Range(0, gameOverSounds.Count)]);
            Instantiate(canvasPrefabs.gameOverCanvasPrefab);
            Mediator.Instance.OnGame_OnGameOver();
        }
    }

    private void rageStartCallback()
    {
        AudioSource audioSource = MKAudioManager.getInstance().getActiveMusic();

        if(audioSource != null)
        {
            if(rageSetting.music.isWork)
            {
                // DOTween animates the pitch to the rage value over rageSetting.animationTimeOff
                // seconds.
                audioSource.DOPitch(rageSetting.music.pitch, rageSetting.animationTimeOff);
            }
        }

        if(rageSetting.sound.isWork)
        {
            MKAudioManager.getInstance().playSound(rageSetting.sound.soundName);
        }

        // Entering rage clears the firearm's shot counter.
        MrPlayer.getInstance().mhSprite.character.Firearm.AmmoShooted = 0;
        WeaponManager.getInstance().bulletData.addBullet(0);
    }

    private void rageFinishCallback()
    {
        AudioSource audioSource = MKAudioManager.getInstance().getActiveMusic();

        if (audioSource != null)
        {
            if (rageSetting.music.isWork)
            {
                audioSource.DOPitch(1.0f, rageSetting.animationTimeOff);
            }
        }
    }

    private void enemyHitCallback(EnemyBase aEnemy, EnemyBase.HitType aHitType, int aDamage, bool aIsHeadshot, bool aIsDie, int aHealthNow, int aHealthStart)
    {
        // Only headshots that kill spawn the flying effect, and only when a target RectTransform
        // is set for it to travel to.
        if(aIsHeadshot == true && aIsDie == true)
        {
            if(headshotEffectData.endPosition != null)
            {
                Vector3 position = aEnemy.mhSprite.character.HeadRenderer.transform.position;
                // The lift scales with the enemy's vertical scale: upHeadPosition 0.5 on an enemy
                // scaled 2 raises the spawn point by 1 unit.
                position.y += headshotEffectData.upHeadPosition * aEnemy.transform.localScale.y;

                GameObject headshotEffect = Instantiate<GameObject>(headshotEffectData.headShotEffectPrefab, position, Quaternion.identity);
                headshotEffect.GetComponent<HeadshotEffect>().endPosition = headshotEffectData.endPosition;
            }
        }
    }

    private void pauseDownCallback()
    {
        // Freezing timeScale stops scaled-time gameplay while the pause canvas is up.
        // unPauseDownCallback only restores the scale.
        Time.timeScale = 0.0f;

        Instantiate<GameObject>(canvasPrefabs.pauseCanvasPrefab);
    }

    private void unPauseDownCallback()
    {
        Time.timeScale = 1.0f;
    }

    /// <summary>
    /// Serializable so the prefab and target can be assigned in the Inspector.
    /// </summary>
    [System.Serializable]
    public class HeadshotEffectData
    {
        public GameObject headShotEffectPrefab = null;
        public RectTransform endPosition = null;

        public float upHeadPosition = 0.0f;
    }

    /// <summary>
    /// Inspector-assigned canvases that the callbacks instantiate for each game state.
    /// </summary>
    [System.Serializable]
    public class CanvasPrefabs
    {
        public GameObject gameMenuCanvasPrefab = null;
        public GameObject gameOverCanvasPrefab = null;
        public GameObject gameWinCanvasPrefab = null;
        public GameObject pauseCanvasPrefab = null;
        public GameObject continueCanvasPrefab = null;
    }
}
