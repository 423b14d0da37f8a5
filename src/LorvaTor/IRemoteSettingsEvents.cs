/*
 * Callbacks for when remote settings update or time out, both given a GameRemoteSettings.
 */
namespace LorvaTor
{
    public interface IRemoteSettingsEvents
    {
        void OnRemote_SettingsUpdate(GameRemoteSettings i_GameRemoteSettings);

        void OnRemote_SettingsTimeout(GameRemoteSettings i_GameRemoteSettings);
    }
}
