/*
 * Asset of toggles for optional visuals: enemy health bars, the headshot effect and the player's
 * bullet bar.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "MrSTAGraphicSetting", menuName = "data/MrSTAGraphicSetting", order = 1)]
public class MrSTAGraphicSetting : ScriptableObject {

    public bool showEnemiesHealthBar;
    public bool showHeadshotEffect;
    public bool showPlayerBulletBar;
}
