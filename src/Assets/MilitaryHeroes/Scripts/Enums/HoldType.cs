/*
 * Hand placements for holding a firearm; RightHandOnly is the default value 0.
 */
namespace Assets.MilitaryHeroes.Scripts.Enums
{
    public enum HoldType
    {
        RightHandOnly,
        LeftHandOnMagazine,
        LeftHandOnForestock
    }
}
