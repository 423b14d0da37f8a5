/*
 * Callbacks for logins to Facebook, Game Center or Google Play.
 */
namespace LorvaTor
{
    public interface ISocialEvents
    {
        void OnSocial_FacebookLogin();

        void OnSocial_GameCenterLogin();

        void OnSocial_GooglePlayLogin();
    }
}
