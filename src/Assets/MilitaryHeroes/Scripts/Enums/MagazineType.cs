/*
 * Magazine kinds; Removable is the default value 0 and Integral is 1.
 */
namespace Assets.MilitaryHeroes.Scripts.Enums
{
    public enum MagazineType
    {
        Removable,
        Integral
    }
}
