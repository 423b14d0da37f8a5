/*
 * Storage callbacks after data is saved, after it is loaded, or when a value changes.
 */
namespace LorvaTor
{
    public interface IStorageEvents
    {
        void OnStorage_DataSaved();
        void OnStorage_DataLoaded(StorageData i_StorageData);
        void OnStorage_DataValueChanged(StorageData i_StorageData);
    }
}
