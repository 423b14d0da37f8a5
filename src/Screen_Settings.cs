/*
 * Settings screen with music, effects and vibration toggles backed by stored flags. Init shows the
 * saved state, and each public click method flips one flag. The storage value-changed callback
 * redraws all three toggles, so the icons follow storage rather than the click itself.
 */
using LorvaTor;
using Gamestrap.Utilities;
using UnityEngine;

public class Screen_Settings : MenuScreenBase, IStorageEvents
{
    [NotNull]
    public ImageToggle MusicButtonToggle;
    [NotNull]
    public ImageToggle SFXButtonToggle;
    [NotNull]
    public ImageToggle VibrationButtonToggle;

    protected override void SetRefs()
    {
        base.SetRefs();

        // The child names must match these strings exactly.
        MusicButtonToggle = transform.FindDeepChild("Music Button Toggle").GetComponent<ImageToggle>();
        SFXButtonToggle = transform.FindDeepChild("SFX Button Toggle").GetComponent<ImageToggle>();
        VibrationButtonToggle = transform.FindDeepChild("Vibration Button Toggle").GetComponent<ImageToggle>();
    }

    protected override void Init()
    {
        base.Init();
        SetStates();
    }

    /// <summary>
    /// No listener is added in this class, so these handlers run only when something else calls
    /// them.
    /// </summary>
    public void OnMusicButtonClick()
    {
        StorageManager.StorageData.IsMusicMuted = !StorageManager.StorageData.IsMusicMuted;
    }

    public void OnSFXButtonClick()
    {
        StorageManager.StorageData.IsSFXMuted = !StorageManager.StorageData.IsSFXMuted;
    }

    public void VibrationButtonClick()
    {
        StorageManager.StorageData.IsVibrationOn = !StorageManager.StorageData.IsVibrationOn;
    }

    private void SetStates()
    {
        // Music and effects show on when not muted; vibration shows its flag directly.
        MusicButtonToggle.Set(!StorageManager.StorageData.IsMusicMuted);
        SFXButtonToggle.Set(!StorageManager.StorageData.IsSFXMuted);
        VibrationButtonToggle.Set(StorageManager.StorageData.IsVibrationOn);
    }

    public void OnStorage_DataSaved()
    {

    }

    public void OnStorage_DataLoaded(StorageData i_StorageData)
    {

    }

    public void OnStorage_DataValueChanged(StorageData i_StorageData)
    {
        SetStates();
    }
}
