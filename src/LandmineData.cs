/*
 * Tracks the landmine reload timer and tells subscribers about progress and readiness. The owner
 * must call update each frame. The timer grows by Time.deltaTime until it passes the configured
 * timeReload, and landmineReset starts it again from zero. The reload setting is read once when
 * the object is constructed.
 */
using UnityEngine;

public class LandmineData {
    public delegate void LandmineReadyListener();
    public delegate void LandmineNotReadyListener();
    public delegate void LandmineProgressListener(float aProgress,bool aIsReady);
    LandmineSetting mLandmineSetting;

    float mTimeNow;

    private event LandmineReadyListener mLandmineReadyListeners = () => { };
    private event LandmineNotReadyListener mLandmineNotReadyListeners = () => { };
    private event LandmineProgressListener mLandmineProgressListeners = (aProgress,aIsReady) => { };

    public LandmineData() {
        mLandmineSetting = MKSingletonMB<MrSTASettingManager>.getInstance().landmineSetting;
    }

    public bool isReady { 
        get {
            // The comparison is strict, so the mine becomes ready only after the elapsed time
            // exceeds timeReload.
            return mTimeNow> mLandmineSetting.timeReload;
        }
    }

    public void landmineReset() {
        mTimeNow = 0;
        mLandmineNotReadyListeners();
    }

    /// <summary>
    /// Progress events fire only while reloading. The last one can exceed 1: with timeReload 2,
    /// going from 1.98 by 0.05 reports 1.015 with isReady true. Ready listeners fire exactly once,
    /// on the frame the threshold is crossed.
    /// </summary>
    public void update() {
        if (!isReady) {
            mTimeNow = mTimeNow + Time.deltaTime;
            mLandmineProgressListeners(mTimeNow/ mLandmineSetting.timeReload,isReady);
            if (isReady) {
                mLandmineReadyListeners();
            }
        }
    }

    public void addLandmineReadyListener(LandmineReadyListener aListener) {
        mLandmineReadyListeners += aListener;
    }

    public void removeLandmineReadyListener(LandmineReadyListener aListener) {
        mLandmineReadyListeners -= aListener;
    }

    public void addLandmineNotReadyListener(LandmineNotReadyListener aListener) {
        mLandmineNotReadyListeners += aListener;
    }

    public void removeLandmineNotReadyListener(LandmineNotReadyListener aListener) {
        mLandmineNotReadyListeners -= aListener;
    }

    public void addLandmineProgressListener(LandmineProgressListener aListener) {
        mLandmineProgressListeners += aListener;
    }

    public void removeLandmineProgressListener(LandmineProgressListener aListener) {
        mLandmineProgressListeners -= aListener;
    }
}
