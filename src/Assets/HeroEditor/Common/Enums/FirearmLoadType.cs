/*
 * Firearm load kinds Bolt, Drum and Lamp; Bolt is the default value 0.
 */
namespace Assets.HeroEditor.Common.Enums
{
    public enum FirearmLoadType
    {
        Bolt,
        Drum,
        Lamp,
    }
}
