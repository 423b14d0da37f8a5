/*
 * Base behaviour that registers itself with LifeCycleManager.Instance for each event interface
 * while enabled, and removes itself again when disabled. Each registration casts this with as,
 * which yields null for interfaces the subclass does not implement. Each registration also passes
 * GetExecutionOrder as an ordering value that subclasses can override. The protected properties
 * give subclasses short access to the shared managers held in Singleton<Managers>.Instance.Global.
 */
using Sirenix.OdinInspector;
using UnityEngine;

namespace LorvaTor
{
	/// <summary>
	/// This class-level ExecutionOrder value is separate from GetExecutionOrder, which this class
	/// uses only in the registration calls in OnEnable.
	/// </summary>
	[ExecutionOrder(-7000)]
	public abstract class LifeCycleAttacher : SerializedMonoBehaviour
	{
		/// <summary>
		/// Default ordering value for registrations; LevelManagerBase overrides it with -2600.
		/// </summary>
		protected virtual int GetExecutionOrder() { return -250; }

		#region ShortCuts
		/// <summary>
		/// Each shortcut reads Singleton&lt;Managers&gt;.Instance on every access and returns null
		/// while that instance is null instead of throwing; nothing is cached, so the result
		/// follows whatever Global holds at call time.
		/// </summary>
		protected GameSceneManager GameSceneManager
		{
			get { return Singleton<Managers>.Instance?.Global.Scene; }
		}

		protected InputManager InputManager
		{
			get { return Singleton<Managers>.Instance?.Global.Input; }
		}

		protected GameManager GameManager
		{
			get { return Singleton<Managers>.Instance?.Global.Game; }
		}

		protected LevelManager LevelManager
		{
			get { return Singleton<Managers>.Instance?.Global.Level; }
		}

		protected MenuManager MenuManager
		{
			get { return Singleton<Managers>.Instance?.Global.Menu; }
		}

		protected HUDManager HUDManager
		{
			get { return Singleton<Managers>.Instance?.Global.HUD; }
		}

		protected SoundManager SoundManager
		{
			get { return Singleton<Managers>.Instance?.Global.Sound; }
		}

		protected StorageManager StorageManager
		{
			get { return Singleton<Managers>.Instance?.Global.Storage; }
		}

		protected PoolManager PoolManager
		{
			get { return Singleton<Managers>.Instance?.Global.Pool; }
		}

		protected AdsMediationManager AdsMediationManager
		{
			get { return Singleton<Managers>.Instance?.Global.Ads; }
		}

		protected SocialManager SocialManager
		{
			get { return Singleton<Managers>.Instance?.Global.Social; }
		}

		protected iAPManager iAPManager
		{
			get { return Singleton<Managers>.Instance?.Global.InAppPurchase; }
		}

		protected NotificationsManager NotificationsManager
		{
			get { return Singleton<Managers>.Instance?.Global.Notifications; }
		}

		protected AnalyticsManager AnalyticsManager
		{
			get { return Singleton<Managers>.Instance?.Global.Analytics; }
		}

		protected RemoteSettingsManager RemoteSettingsManager
		{
			get { return Singleton<Managers>.Instance?.Global.RemoteSettings; }
		}

		#endregion

		/// <summary>
		/// An override that skips base.OnEnable leaves the object unregistered. The second argument
		/// is null for some lists and a manager base type for others, while the same order value
		/// goes to every list.
		/// </summary>
		public virtual void OnEnable()
		{
			// An interface this object does not implement turns into null here, and AddIfNotNull
			// receives that null.
			LifeCycleManager.Instance.IInitializationEventsList.AddIfNotNull(this as IInitializationEvents, null, GetExecutionOrder());
			LifeCycleManager.Instance.ISceneEventsList.AddIfNotNull(this as ISceneEvents, typeof(GameSceneManagerBase), GetExecutionOrder());
			LifeCycleManager.Instance.ICoreLoopEventsList.AddIfNotNull(this as ICoreLoopEvents, null, GetExecutionOrder());
			LifeCycleManager.Instance.IMouseInputEventsList.AddIfNotNull(this as IMouseInputEvents, typeof(InputManagerBase), GetExecutionOrder());
			LifeCycleManager.Instance.IKeyboardInputEventsList.AddIfNotNull(this as IKeyboardInputEvents, typeof(InputManagerBase), GetExecutionOrder());
			LifeCycleManager.Instance.IStorageEventsList.AddIfNotNull(this as IStorageEvents, typeof(StorageManagerBase), GetExecutionOrder());
			LifeCycleManager.Instance.IGameLoopEventsList.AddIfNotNull(this as IGameLoopEvents, typeof(GameManagerBase), GetExecutionOrder());
			LifeCycleManager.Instance.ILevelEventsList.AddIfNotNull(this as ILevelEvents, typeof(LevelManagerBase), GetExecutionOrder());
			LifeCycleManager.Instance.ISocialEventsList.AddIfNotNull(this as ISocialEvents, typeof(SocialManagerBase), GetExecutionOrder());
			LifeCycleManager.Instance.IMenuEventsList.AddIfNotNull(this as IMenuEvents, typeof(MenuManagerBase), GetExecutionOrder());
			LifeCycleManager.Instance.IRemoteSettingsEventsList.AddIfNotNull(this as IRemoteSettingsEvents, typeof(RemoteSettingsManager), GetExecutionOrder());
			LifeCycleManager.Instance.IAdsEventsList.AddIfNotNull(this as IAdsEvents, null, GetExecutionOrder());
			LifeCycleManager.Instance.IAPEventsList.AddIfNotNull(this as IIAPEvents, typeof(iAPManagerBase), GetExecutionOrder());
		}

		public virtual void OnDisable()
		{
			// Returns early when LifeCycleManager.Instance is null, so no removal is attempted.
			if (LifeCycleManager.Instance == null) { return; }

			// Removes from the same thirteen lists OnEnable added to, using the same casts, so
			// each list sees the same reference it was given.
			LifeCycleManager.Instance.IInitializationEventsList.RemoveIfNotNull(this as IInitializationEvents);
			LifeCycleManager.Instance.ISceneEventsList.RemoveIfNotNull(this as ISceneEvents);
			LifeCycleManager.Instance.ICoreLoopEventsList.RemoveIfNotNull(this as ICoreLoopEvents);
			LifeCycleManager.Instance.IMouseInputEventsList.RemoveIfNotNull(this as IMouseInputEvents);
			LifeCycleManager.Instance.IKeyboardInputEventsList.RemoveIfNotNull(this as IKeyboardInputEvents);
			LifeCycleManager.Instance.IStorageEventsList.RemoveIfNotNull(this as IStorageEvents);
			LifeCycleManager.Instance.IGameLoopEventsList.RemoveIfNotNull(this as IGameLoopEvents);
			LifeCycleManager.Instance.ILevelEventsList.RemoveIfNotNull(this as ILevelEvents);
			LifeCycleManager.Instance.ISocialEventsList.RemoveIfNotNull(this as ISocialEvents);
			LifeCycleManager.Instance.IMenuEventsList.RemoveIfNotNull(this as IMenuEvents);
			LifeCycleManager.Instance.IRemoteSettingsEventsList.RemoveIfNotNull(this as IRemoteSettingsEvents);
			LifeCycleManager.Instance.IAdsEventsList.RemoveIfNotNull(this as IAdsEvents);
			LifeCycleManager.Instance.IAPEventsList.RemoveIfNotNull(this as IIAPEvents);
		}
	}
}
