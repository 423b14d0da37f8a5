/*
 * Keeps the player's StorageData: loaded at Awake from a JSON file in
 * Application.persistentDataPath (a fresh StorageData when there is none), and saved whenever a
 * value changes, as StorageDataBase.SetValue reports every change here. Odin's SerializationUtility
 * reads and writes it, so the saved values are the properties marked [OdinSerialize]. It raises
 * the storage events: DataLoaded after the load; DataValueChanged, then DataSaved, on each change.
 */
using System.IO;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;

namespace LorvaTor
{
    public class StorageManagerBase : LifeCycleAttacher, IStorageEvents
    {
        private const string c_FileName = "StorageData.json";

        [ShowInInspector, HideReferenceObjectPicker]
        public StorageData StorageData = new StorageData();

        /// <summary>
        /// While loading, the setters still report each value; those reports are not changes.
        /// </summary>
        private bool m_IsLoading;

        private string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, c_FileName); }
        }

        #region Initial
        protected virtual void Awake()
        {
            Load();
        }
        #endregion

        #region Load/Save
        private void Load()
        {
            m_IsLoading = true;
            if (File.Exists(FilePath))
                StorageData = SerializationUtility.DeserializeValue<StorageData>(File.ReadAllBytes(FilePath), DataFormat.JSON);
            m_IsLoading = false;

            OnStorage_DataLoaded(StorageData);
        }

        private void Save()
        {
            File.WriteAllBytes(FilePath, SerializationUtility.SerializeValue(StorageData, DataFormat.JSON));
        }
        #endregion

        #region Interface
        /// <summary>
        /// Called by StorageDataBase after every property set.
        /// </summary>
        public void OnStorage_DataValueChanged()
        {
            if (m_IsLoading)
                return;

            OnStorage_DataValueChanged(StorageData);
            Save();
            OnStorage_DataSaved();
        }
        #endregion

        #region IStorageEvents
        public virtual void OnStorage_DataSaved()
        {
            LifeCycleManager.Instance?.OnStorage_DataSaved();
        }

        public virtual void OnStorage_DataLoaded(StorageData i_StorageData)
        {
            LifeCycleManager.Instance?.OnStorage_DataLoaded(i_StorageData);
        }

        public virtual void OnStorage_DataValueChanged(StorageData i_StorageData)
        {
            LifeCycleManager.Instance?.OnStorage_DataValueChanged(i_StorageData);
        }
        #endregion
    }
}
