/*
 * Plays named sound effects and looping music tracks from the clips listed in the audio setting
 * asset, and keeps the mute flags in PlayerPrefs. The single instance is created on the first
 * getInstance call, and it adds every AudioSource as a component on one container object that
 * survives scene loads. Sounds live in a list that can hold several sources with the same name, so
 * overlapping plays of one effect each get their own source. Each music entry carries an isPlaying
 * flag that marks the current track even while music is muted, and the mute setter and playMusic
 * both work from that flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class MKAudioManager {
    private const string MUTE_SOUND = "MKAudioManager.muteSound";
    private const string MUTE_MUSIC = "MKAudioManager.muteMusic";

    private static MKAudioManager sInstance;

    /// <summary>
    /// Entries are matched by name, and one name can appear more than once when a sound is played
    /// while its existing sources are still busy.
    /// </summary>
    private List<SoundPlayData> mSounds;
    private List<MusicPlayData> mMusics;
	
    private bool mMuteSound;
    private bool mMuteMusic;

    private GameObject mAudioContainer;

    private MKAudioManagerSetting mMusicManagerSetting;

    private class SoundPlayData {
        public string name;
        public AudioSource source;

        public SoundPlayData(string aName, AudioSource aSource) {
            name = aName;
            source = aSource;
        }
    }

    private class MusicPlayData {
        public string name;
        public AudioSource source;
        /// <summary>
        /// Marks the selected track whether or not its source is actually playing, so muting pauses
        /// the source but leaves this true.
        /// </summary>
        public bool isPlaying;

        public MusicPlayData(string aName, AudioSource aSource) {
            name = aName;
            source = aSource;
            isPlaying = false;
        }
    }

    /// <summary>
    /// init runs first and builds every source from the setting asset; the stored mute flags
    /// default to off when no key exists yet.
    /// </summary>
    protected MKAudioManager() {
        init();

        mMuteSound = PlayerPrefs.GetInt(MUTE_SOUND, 0) == 1;
        mMuteMusic = PlayerPrefs.GetInt(MUTE_MUSIC, 0) == 1;
    }

    public static MKAudioManager getInstance() {
        if (sInstance == null) {
            sInstance = new MKAudioManager();
        }

        return sInstance;
    }

    public bool muteMusic {
        get {
            return mMuteMusic;
        }
        set {
            // Only a change is acted on, so setting the same value again neither rewrites
            // PlayerPrefs nor touches the sources.
            if (mMuteMusic != value) {
                mMuteMusic = value;
                PlayerPrefs.SetInt(MUTE_MUSIC, mMuteMusic ? 1 : 0);
                // Pause and the later Play act only on the flagged track, so a track chosen with
                // playMusic while muted starts when music is unmuted.
                if (mMuteMusic)
                {
                    foreach (MusicPlayData data in mMusics)
                    {
                        if (data.isPlaying)
                        {
                            data.source.Pause();
                        }
                    }
                }
                else
                {
                    foreach (MusicPlayData data in mMusics)
                    {
                        if (data.isPlaying)
                        {
                            data.source.Play();
                        }
                    }
                }
            }
        }
    }

    public bool muteSound {
        get {
            return mMuteSound;
        }
        set {
            // Only blocks later playSound calls; sounds that are already playing are not stopped.
            if (mMuteSound != value) {
                mMuteSound = value;
                PlayerPrefs.SetInt(MUTE_SOUND, mMuteSound ? 1 : 0);
            }
        }
    }

    /// <summary>
    /// True when any sound entry with this name exists, whether it was preloaded from the settings
    /// or added later; a settings name whose clip is null is never present.
    /// </summary>
    public bool haveSound(string aName)
    {
        for (var i = 0; i < mSounds.Count; i++)
        {
            if (mSounds[i].name.Equals(aName))
            {
                return true;
            }
        }

        return false;
    }

    public void playButton()
    {
        playSound("button");
    }

    /// <summary>
    /// Returns the flagged track's source even when music is muted and that source is paused, and
    /// null when no track has been chosen.
    /// </summary>
    public AudioSource getActiveMusic() {
        foreach (MusicPlayData musicData in mMusics) {
            if (musicData.isPlaying) {
                return musicData.source;
            }
        }

        return null;
    }

    /// <summary>
    /// Reuses the first idle source with this name; when every matching source is busy, or none
    /// exists, it makes a new source from the setting entry and keeps it, so three overlapping
    /// plays of one effect leave three sources in the list.
    /// </summary>
    public void playSound (string aName) {
        if (mMuteSound) {
            return;
        }

        foreach (SoundPlayData sound in mSounds)
        {
            if (sound.name.Equals(aName))
            {
                if (!sound.source.isPlaying)
                {
                    sound.source.Play();
                    return;
                }
            }
        }


        // Null when the name has no entry in the settings or its clip is null, and in that case
        // nothing plays.
        SoundPlayData data = createSound(aName);
        if (data != null)
        {
            data.source.Play();
        }
    }

    /// <summary>
    /// A name that is not in the music list is ignored and the current track keeps going; asking
    /// again for the track already flagged does not restart it.
    /// </summary>
    public void playMusic (string aName) {
        MusicPlayData musicData = null;
        foreach (MusicPlayData data in mMusics) {
            if (data.name.Equals (aName)) {
                musicData = data;
                break;
            }
        }

        if (musicData != null) {
            if (!musicData.isPlaying) {
                // Only one track is flagged at a time, so the previous one is stopped and
                // unflagged before the new one is marked.
                foreach (MusicPlayData data in mMusics) {
                    if (data.isPlaying) {
                        data.source.Stop ();
                        data.isPlaying = false;
                    }
                }

                musicData.isPlaying = true;
                // While music is muted the track is only flagged, and the muteMusic setter starts
                // it when music is unmuted.
                if (!mMuteMusic) {
                        musicData.source.Play ();
                }
            }
        }
    }

    /// <summary>
    /// Adds a sound source for a clip supplied at runtime; with aCheckDuplicate set, any existing
    /// entry with this name makes the call do nothing, and a null clip adds nothing.
    /// </summary>
    public void createSound (AudioClip aClip, float aVolume, string aName, bool aCheckDuplicate) {
        if (aCheckDuplicate) {
            foreach (SoundPlayData data in mSounds) {
                if (data.name.Equals (aName)) {
                    return;
                }
            }
        }

        if (aClip != null) {
            AudioSource source = mAudioContainer.AddComponent<AudioSource> ();
            source.loop = false;
            source.playOnAwake = false;
            source.clip = aClip;
            // The final volume is the global sound volume times the per-clip factor, so 0.8 * 0.5
            // gives 0.4.
            source.volume = mMusicManagerSetting.soundVolume * aVolume;
            mSounds.Add (new SoundPlayData (aName, source));
        }
    }

    // Other
    private void init() {
        // Every AudioSource of the manager is a component on this one object, and
        // DontDestroyOnLoad keeps it alive across scene changes.
        mAudioContainer = new GameObject("AudioObjectPool");
        Object.DontDestroyOnLoad(mAudioContainer);

        mMusicManagerSetting = MKSingletonMB<MKSettingManager>.getInstance().audioManagerSetting;

        // Sound
        mSounds = new List<SoundPlayData>();
        // Each sound in the settings that has a clip gets one source up front, and playSound adds
        // more later when needed.
        foreach (MKAudioManagerSetting.SoundData soundData in mMusicManagerSetting.sounds) {
            createSound(soundData);
        }

        // Music
        mMusics = new List<MusicPlayData>();
        foreach (MKAudioManagerSetting.SoundData musicData in mMusicManagerSetting.musics) {
            AudioSource source = mAudioContainer.AddComponent<AudioSource>();
            // Music sources loop and never play on awake; playMusic decides which one runs.
            source.loop = true;
            source.playOnAwake = false;
            source.clip = musicData.clip;
            source.volume = mMusicManagerSetting.musicVolume * musicData.volume;
            mMusics.Add(new MusicPlayData(musicData.name, source));
        }
    }

    /// <summary>
    /// Looks the name up in the setting asset, not in mSounds, so it adds a new source whenever it
    /// finds a clip.
    /// </summary>
    private SoundPlayData createSound(string aName)
    {
        foreach (MKAudioManagerSetting.SoundData soundData in mMusicManagerSetting.sounds)
        {
            if (soundData.name.Equals(aName))
            {
                return createSound(soundData);
            }
        }

        return null;
    }

    /// <summary>
    /// Builds a non-looping source and adds it to mSounds; it returns null and adds nothing when
    /// the entry has no clip.
    /// </summary>
    private SoundPlayData createSound(MKAudioManagerSetting.SoundData aSoundData)
    {
        SoundPlayData result = null;

        if (aSoundData.clip != null)
        {
            AudioSource source = mAudioContainer.AddComponent<AudioSource>();
            source.loop = false;
            source.playOnAwake = false;
            source.clip = aSoundData.clip;
            source.volume = mMusicManagerSetting.soundVolume * aSoundData.volume;

            result = new SoundPlayData(aSoundData.name, source);
            mSounds.Add(result);
        }

        return result;
    }
}
