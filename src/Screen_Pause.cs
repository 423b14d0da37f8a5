/*
 * Pause menu screen that ties restart, sound, rate and two cross-promotion buttons to scene
 * reload, stored sound flags, store links and analytics events. SetRefs finds the child controls
 * by name. Init sets the sound icon and wires the restart, sound and rate buttons once. Every Open
 * gives the two store buttons a fresh random pair of entries. A sound click only flips stored
 * flags, and the icon follows when the storage value-changed callback runs. The game unpauses only
 * after the close has finished.
 */
using Gamestrap.Utilities;
using LorvaTor;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class Screen_Pause : MenuScreenBase, IStorageEvents
{
    [NotNull]
    public ExtendedButton RestartButton;

    [Header("Sound")]
    [NotNull]
    public ExtendedButton SoundButton;
    [NotNull]
    public ImageToggle SoundImageToggle;

    [Header("Store")]
    [NotNull]
    public ExtendedButton StarButton;
    [NotNull]
    public Image StoreImage;
    [NotNull]
    public ExtendedButton StoreButton;
    [NotNull]
    public Image StoreImage2;
    [NotNull]
    public ExtendedButton StoreButton2;
    
    protected override void SetRefs()
    {
        base.SetRefs();

        // Lookups go by exact child name, so these strings must match the hierarchy. Sound Button,
        // Store Button and Store Button 2 each supply two components from the same object.
        RestartButton = transform.FindDeepChild("Restart Button").GetComponent<ExtendedButton>();

        SoundButton = transform.FindDeepChild("Sound Button").GetComponent<ExtendedButton>();
        SoundImageToggle = transform.FindDeepChild("Sound Button").GetComponent<ImageToggle>();

        StarButton = transform.FindDeepChild("Star Button").GetComponent<ExtendedButton>();
        StoreImage = transform.FindDeepChild("Store Button").GetComponent<Image>();
        StoreButton = transform.FindDeepChild("Store Button").GetComponent<ExtendedButton>();
        StoreImage2 = transform.FindDeepChild("Store Button 2").GetComponent<Image>();
        StoreButton2 = transform.FindDeepChild("Store Button 2").GetComponent<ExtendedButton>();
    }

    protected override void Init()
    {
        base.Init();

        SetImageToggleState();
        SetButtons();
    }

    public override void Open()
    {
        base.Open();
        shuffleStoreButtons();
    }

    protected override void OnScreenCloseEnd()
    {
        base.OnScreenCloseEnd();
        // Unpausing here rather than at close start keeps the game paused until the screen is
        // fully closed.
        GameManager.OnGame_UnPause();
    }

    private void SetImageToggleState()
    {
        // The icon shows on when music is not muted; only the music flag drives it, not the
        // effects flag.
        SoundImageToggle.Set(!StorageManager.StorageData.IsMusicMuted);
    }

    private void SetButtons()
    {
        RestartButton.onClick.AddListener(GameSceneManager.ReloadMainScene);
        SoundButton.onClick.AddListener(OnSoundButtonClick);
        setStarButton(StarButton);
    }

    private void shuffleStoreButtons()
    {
        // With fewer than two entries no distinct pair exists, so both buttons keep their current
        // sprite and listener.
        if(GlobalConfig<GameSettings>.Instance.About.PelteNixList.Count < 2)
            return;
        
        // Random.Range with int bounds excludes the maximum. For example, with Count 3 and a pick
        // of 2, the second button gets (2 + 1) % 3 = 0, so the two buttons always show different
        // entries.
        int randomNum = Random.Range(0, GlobalConfig<GameSettings>.Instance.About.PelteNixList.Count);
        setStoreButton(StoreButton, randomNum, StoreImage);
        randomNum = (randomNum + 1) % GlobalConfig<GameSettings>.Instance.About.PelteNixList.Count;
        setStoreButton(StoreButton2, randomNum, StoreImage2);
    }

    private void setStarButton(Button i_StoreButton)
    {
        // Clearing runtime listeners first leaves exactly one store-opening handler however often
        // this is called.
        i_StoreButton.onClick.RemoveAllListeners();
        i_StoreButton.onClick.AddListener(() =>
        {
            Utils.OpenUrlStore(GlobalConfig<GameSettings>.Instance.About.GooglePlayId, GlobalConfig<GameSettings>.Instance.About.AppStoreId);
            AnalyticsManager.LogEvent("Impression", "OpenUrl", GlobalConfig<GameSettings>.Instance.General.GameName, 0L);
        });
    }
    
    private void setStoreButton(Button i_StoreButton, int i_ID, Image i_StoreImage = null)
    {
        // An out-of-range id leaves both the button and its image unchanged.
        if (i_ID < GlobalConfig<GameSettings>.Instance.About.PelteNixList.Count)
        {
            if (i_StoreImage != null)
            {
                i_StoreImage.sprite = GlobalConfig<GameSettings>.Instance.About.PelteNixList[i_ID].Sprite;
            }
            
            // This runs on every Open, so removing listeners first stops click handlers from
            // stacking up.
            i_StoreButton.onClick.RemoveAllListeners();
            i_StoreButton.onClick.AddListener(() =>
            {
                Utils.OpenUrlStore(GlobalConfig<GameSettings>.Instance.About.PelteNixList[i_ID].AndroidStoreId, GlobalConfig<GameSettings>.Instance.About.PelteNixList[i_ID].iOSStoreId);
                AnalyticsManager.LogEvent("Impression", "OpenUrl", GlobalConfig<GameSettings>.Instance.About.PelteNixList[i_ID].Name, 0L);
            });
        }
    }
    
    private void OnSoundButtonClick()
    {
        // Each flag flips on its own, so the two stay equal only if they started equal.
        StorageManager.StorageData.IsMusicMuted = !StorageManager.StorageData.IsMusicMuted;
        StorageManager.StorageData.IsSFXMuted = !StorageManager.StorageData.IsSFXMuted;
    }

    public void OnStorage_DataSaved()
    {

    }

    public void OnStorage_DataLoaded(StorageData i_StorageData)
    {

    }

    public void OnStorage_DataValueChanged(StorageData i_StorageData)
    {
        // Keeps the sound icon matching storage after any value change, including the sound
        // button's own flips.
        SetImageToggleState();
    }
}
