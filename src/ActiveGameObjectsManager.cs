/// <summary>
/// Lazily created singleton that relays barrel and landmine explosions to subscribers. Game code
/// calls barrelExplosion or lanmineExplosion, and each one invokes every listener registered
/// through the matching add method. Both events start with an empty lambda, so invoking them never
/// hits a null delegate, even with no subscribers. Removing a listener that was never added leaves
/// the invocation list unchanged, and the empty lambda always stays in it.
/// </summary>
public class ActiveGameObjectsManager
{
	public delegate void BarrelExplosionListener(Barrel aBarrel);
	public delegate void LandmineExplosionListener(Landmine aLandmine);

	private static ActiveGameObjectsManager sInstance = null;

	private event BarrelExplosionListener mBarrelExplosionListeners = (Barrel a) => {};
	private event LandmineExplosionListener mLandmineExplosionListeners = (Landmine a) => {};


	protected ActiveGameObjectsManager()
	{

	}

	public static ActiveGameObjectsManager getInstance()
	{
		if (sInstance == null)
		{
			sInstance = new ActiveGameObjectsManager();
		}
		return sInstance;
    }

	public void barrelExplosion(Barrel aBarrel)
	{
		mBarrelExplosionListeners(aBarrel);
	}

	public void lanmineExplosion(Landmine aLandmine)
	{
		mLandmineExplosionListeners(aLandmine);
	}

	public void addBarrelExplosionListener(BarrelExplosionListener aListener)
    {
        mBarrelExplosionListeners += aListener;
    }

    public void removeBarrelExplosionListener(BarrelExplosionListener aListener)
    {
        mBarrelExplosionListeners -= aListener;
    }

	public void addLandmineExplosionListener(LandmineExplosionListener aListener)
    {
        mLandmineExplosionListeners += aListener;
    }

    public void removeLandmineExplosionListener(LandmineExplosionListener aListener)
    {
        mLandmineExplosionListeners -= aListener;
    }

}
