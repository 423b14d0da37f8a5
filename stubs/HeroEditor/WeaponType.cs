// Stand-in for the HeroEditor character asset's HeroEditor.Common.Enums.WeaponType, plain: the kind
// of weapon a character holds (one spelling per kind).
namespace HeroEditor.Common.Enums {
    public enum WeaponType {
        Melee1H,
        Melee2H,
        Bow,
        Firearms1H,
        Firearms2H
    }
}
