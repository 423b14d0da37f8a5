/*
 * Singleton holding a screen id, which starts at 0 and is set back to 0 by reset, and the visible
 * world width plus a configured extra width.
 */
using UnityEngine;

public class ScreenManager
{
    private static ScreenManager sInstance;
    private int mScreenId;
    private float mScreenWidth;
    protected ScreenManager()
    {
        mScreenId = 0;
        Camera cam = Camera.main;
        // The orthographic view width is 2 * size * aspect; for example, size 5 and aspect 1.6
        // give 16, plus screenDeltaWidth. It is computed once, on the first getInstance, so
        // Camera.main and the settings must exist by then.
        mScreenWidth = 2f * cam.orthographicSize * cam.aspect + MKSingletonMB<MrSTASettingManager>.getInstance().screenSetting.screenDeltaWidth;
    }
    public int screenId
    {
        get
        {
            return mScreenId;
        }
    }
    public float screenWidth
    {
        get
        {
            return mScreenWidth;
        }
    }
    public static ScreenManager getInstance()
    {
        if (sInstance == null)
        {
            sInstance = new ScreenManager();
        }
        return sInstance;
    }
    public void reset()
    {
        mScreenId = 0;
    }
}
