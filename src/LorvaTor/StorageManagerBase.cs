/*
 * Keeps the player's StorageData: loaded at Awake from a JSON file in
 * Application.persistentDataPath (a fresh StorageData when there is none), and saved whenever a
 * value changes, as StorageDataBase.SetValue reports every change here. It raises the storage
 * events: DataLoaded after the load; DataValueChanged, then DataSaved, on each change. Saved are
 * the properties marked [OdinSerialize]; CurrentScore, which has none, lives for the session only.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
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

        private static PropertyInfo[] s_SavedProperties;

        private static PropertyInfo[] SavedProperties
        {
            get
            {
                if (s_SavedProperties == null)
                {
                    s_SavedProperties = typeof(StorageData).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                        .Where(property => property.CanRead && property.CanWrite && property.IsDefined(typeof(OdinSerializeAttribute), true))
                        .ToArray();
                }
                return s_SavedProperties;
            }
        }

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
            StorageData data = new StorageData();
            m_IsLoading = true;
            try
            {
                if (File.Exists(FilePath))
                {
                    using (JsonDocument document = JsonDocument.Parse(File.ReadAllText(FilePath)))
                    {
                        foreach (PropertyInfo property in SavedProperties)
                        {
                            JsonElement value;
                            if (document.RootElement.TryGetProperty(property.Name, out value))
                                property.SetValue(data, value.Deserialize(property.PropertyType));
                        }
                    }
                }
            }
            catch (Exception e) when (e is JsonException || e is IOException || e is InvalidOperationException)
            {
                // An unreadable file starts the player afresh rather than stopping the game.
                Debug.LogError($"StorageManager: could not read {FilePath}: {e.Message}");
                data = new StorageData();
            }
            finally
            {
                m_IsLoading = false;
            }

            StorageData = data;
            OnStorage_DataLoaded(StorageData);
        }

        private void Save()
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            foreach (PropertyInfo property in SavedProperties)
                values[property.Name] = property.GetValue(StorageData);

            string directory = Path.GetDirectoryName(FilePath);
            if (!string.IsNullOrEmpty(directory))
                Directory.CreateDirectory(directory);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values, new JsonSerializerOptions { WriteIndented = true }));
        }
        #endregion

        #region Interface
        /// <summary>
        /// Called by StorageDataBase after every property set.
        /// </summary>
        public void OnStorage_DataValueChanged()
        {
            if (m_IsLoading || StorageData == null)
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
