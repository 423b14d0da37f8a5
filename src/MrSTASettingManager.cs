/*
 * Scene singleton, through MKSingletonMB, that holds references to inspector-assigned setting
 * assets. Other managers read these assets through getInstance. On Start it creates the ads and
 * analytics managers.
 */
using Assets.HeroEditor.Common.EditorScripts;
using HeroEditor.Common;
using UnityEngine;

public class MrSTASettingManager : MKSingletonMB<MrSTASettingManager>
{
    public LevelManagerSetting04 levelManagerSetting;
    public EnemyPrefabSettings enemyPrefabSettings;
    public BulletsSetting bulletsSetting;
    public ScreenSetting screenSetting;
    public MrSTAGraphicSetting graphicSetting;
    public RageSetting rageSetting;
    public LandmineSetting landmineSetting;
    public AdsManagerSetting adsManagerSetting;
    public VIPSetting vipSetting;
    public GameConfigurationSettings gameConfigurationSettings;
    public WeaponUpgradeSettings weaponUpgradeSettings;
    public SpriteCollection spriteCollection;
    public FirearmCollection firearmColletion;
    public MrSTASettingManager()
    {
    }
    void Start()
    {
        // The returned instances are discarded; these calls only force the two managers to exist.
        AdsManager.getInstance();
        AnalyticsManager.getInstance();
    }
}
