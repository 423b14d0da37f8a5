/*
 * Firearm categories, with Unknown first so a default-initialized value is Unknown.
 */
namespace Assets.MilitaryHeroes.Scripts.Enums
{
    public enum FirearmType
    {
        Unknown,
        Revolver,
        AutomaticPistol,
        UZI,
        SMG,
        Rifle,
        AssaultRifle,
        SniperRifle,
        Shotgun,
        RocketLauncher
    }
}
