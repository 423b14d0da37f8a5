/*
 * Tracks which entry of Levels is selected and exposes the current and high score, both stored in
 * StorageManager.StorageData rather than in fields of this class. Core-loop awake and end both
 * call GlobalReset, which clears the selection and then clears the score through GameReset. A game
 * reset clears only the score. Level start, complete and fail events are handed on to
 * LifeCycleManager.Instance.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using System.Collections.Generic;

namespace LorvaTor
{
	public class LevelManagerBase : LifeCycleAttacher, IGameLoopEvents, ILevelEvents, ICoreLoopEvents
	{
		[HeaderAttribute("Levels")]
		public List<Level> Levels;

		[ReadOnly]
		public int SelectedLevel;

		/// <summary>
		/// Passed as the ordering value when the base class's OnEnable registers this object in the
		/// lifecycle event lists.
		/// </summary>
		protected override int GetExecutionOrder() { return -2600; }

		#region Score

		[ReadOnlyAttribute]
		[ShowInInspector]
		[PropertyOrder(-10)]
		public float Score
		{
			get
			{
				return StorageManager.StorageData.CurrentScore;
			}
			// Writing a score above the stored high score raises the high score too, e.g.
			// HighScore 40 then Score = 55 leaves both at 55; setting 0 on reset never lowers
			// HighScore.
			set
			{
				StorageManager.StorageData.CurrentScore = value;

				if (StorageManager.StorageData.CurrentScore > HighScore)
				{
					HighScore = Score;
				}
			}
		}

		[ReadOnlyAttribute]
		[ShowInInspector]
		[PropertyOrder(-9)]
		public float HighScore
		{
			get
			{
				return StorageManager.StorageData.HighScore;
			}
			set
			{
				StorageManager.StorageData.HighScore = value;
			}
		}

		#endregion

		public virtual void GlobalReset()
		{
			SelectedLevel = 0;
			GameReset();
		}

		public virtual void GameReset()
		{
			Score = 0;
		}

		public virtual void SelectLevel(int i_Level)
		{
			SelectedLevel = i_Level;
		}

		public Level GetLevel()
		{
			return Levels[SelectedLevel];
		}

		public virtual void SetLevel(Level i_Level)
		{
			// FindIndex compares each entry with == and yields -1 when no entry matches.
			SelectedLevel = Levels.FindIndex(level => level == i_Level);
		}

		public virtual void CheckLevelStatus()
		{
		}

		#region ICoreLoopEvents

		public virtual void OnCoreLoop_Awake() { GlobalReset(); }
		public virtual void OnCoreLoop_Start() { }
		public virtual void OnCoreLoop_End() { GlobalReset(); }
		public virtual void OnCoreLoop_Update() { }
		public virtual void OnCoreLoop_FixedUpdate() { }

		#endregion

		#region IGameLoopEvents
		public virtual void OnGame_ModeSelection(eGameMode i_GameMode) { }
		public virtual void OnGame_Start() { }
		public virtual void OnGame_Reset() { GameReset(); }
		public virtual void OnGame_Pause() { }
		public virtual void OnGame_UnPause() { }
		public virtual void OnGame_Continue() { }
		public virtual void OnGame_OnGamePreOver() { }
		public virtual void OnGame_OnGameOver() { }

		#endregion

		#region ILevelEvents
		public virtual void OnLevel_Start(LevelData i_LevelData)
		{
			LifeCycleManager.Instance.OnLevel_Start(i_LevelData);
		}

		public virtual void OnLevel_Complete(LevelData i_LevelData)
		{
			LifeCycleManager.Instance.OnLevel_Complete(i_LevelData);
		}

		public virtual void OnLevel_Fail(LevelData i_LevelData)
		{
			LifeCycleManager.Instance.OnLevel_Fail(i_LevelData);
		}
		#endregion
	}
}
