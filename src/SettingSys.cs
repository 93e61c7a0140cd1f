using AnyPlay;
using UnityEngine;

/// <summary>
/// The player's settings: the picture grade with its four switches per grade (only the Self row is
/// the player's own), the music and sound switches and the language, kept in PlayerPrefs.
/// </summary>
public class SettingSys : BaseSystem
{
    /// <summary>
    /// Read by EffectEntitySys: false makes every effect helper return null.
    /// </summary>
    public static bool g_bEnableEffect = true;

    private eSettingScreenGrade m_eScreenGrade = eSettingScreenGrade.High;
    private bool[,] m_arrScreenTypeEnable = new bool[(int)eSettingScreenGrade.Max, (int)eSettingScreenType.Max];
    private bool[] m_arrMusicTypeEnable = new bool[(int)eSettingMusicType.Max];
    private eSettingLanguageType m_eLanguageType = eSettingLanguageType.CHINA;

    public eSettingScreenGrade itfScreenGrade { get { return m_eScreenGrade; } set { m_eScreenGrade = value; } }
    public bool[,] itfScreenTypeEnable { get { return m_arrScreenTypeEnable; } }
    public bool[] itfMusicTypeEnable { get { return m_arrMusicTypeEnable; } }
    public eSettingLanguageType itfLanguageType { get { return m_eLanguageType; } set { m_eLanguageType = value; } }

    public override bool InitData(System.Enum eSysType, Entity entity)
    {
        base.InitData(eSysType, entity);
        // Fixed grades: Low keeps effects only, Midd adds weather, High has every switch on.
        m_arrScreenTypeEnable[(int)eSettingScreenGrade.Low, (int)eSettingScreenType.Effect] = true;
        m_arrScreenTypeEnable[(int)eSettingScreenGrade.Midd, (int)eSettingScreenType.Weather] = true;
        m_arrScreenTypeEnable[(int)eSettingScreenGrade.Midd, (int)eSettingScreenType.Effect] = true;
        for (int i = 0; i != (int)eSettingScreenType.Max; ++i)
        {
            m_arrScreenTypeEnable[(int)eSettingScreenGrade.High, i] = true;
        }
        LoadPlayerPrefs();
        UpdateScreen();
        UpdateMusic();
        return true;
    }

    private void LoadPlayerPrefs()
    {
        m_eScreenGrade = (eSettingScreenGrade)PlayerPrefs.GetInt("SettingScreenGrade", (int)eSettingScreenGrade.High);
        for (int i = 0; i != (int)eSettingScreenType.Max; ++i)
        {
            m_arrScreenTypeEnable[(int)eSettingScreenGrade.Self, i] = PlayerPrefs.GetInt("SettingScreenType" + i, 1) == 1;
        }
        for (int i = 0; i != (int)eSettingMusicType.Max; ++i)
        {
            m_arrMusicTypeEnable[i] = PlayerPrefs.GetInt("SettingMusicType" + i, 1) == 1;
        }
        m_eLanguageType = (eSettingLanguageType)PlayerPrefs.GetInt("SettingLanguage", (int)eSettingLanguageType.CHINA);
    }

    public void SavePlayerPrefs()
    {
        PlayerPrefs.SetInt("SettingScreenGrade", (int)m_eScreenGrade);
        for (int i = 0; i != (int)eSettingScreenType.Max; ++i)
        {
            PlayerPrefs.SetInt("SettingScreenType" + i, m_arrScreenTypeEnable[(int)eSettingScreenGrade.Self, i] ? 1 : 0);
        }
        for (int i = 0; i != (int)eSettingMusicType.Max; ++i)
        {
            PlayerPrefs.SetInt("SettingMusicType" + i, m_arrMusicTypeEnable[i] ? 1 : 0);
        }
        PlayerPrefs.SetInt("SettingLanguage", (int)m_eLanguageType);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Applies the switches of the current grade.
    /// </summary>
    public void UpdateScreen()
    {
        g_bEnableEffect = m_arrScreenTypeEnable[(int)m_eScreenGrade, (int)eSettingScreenType.Effect];
    }

    public void UpdateMusic()
    {
        AudioManager.GetSingel().itfEnableMusic = m_arrMusicTypeEnable[(int)eSettingMusicType.Music];
        AudioManager.GetSingel().itfEnableSound = m_arrMusicTypeEnable[(int)eSettingMusicType.Sound];
        AudioManager.GetSingel().UpdateSound();
    }

    /// <summary>
    /// The setting's languages carry the names of the language table's columns.
    /// </summary>
    public void UpdateLanguage()
    {
        DataManager.ChangeLanguage((eLanguageDataPropert)System.Enum.Parse(typeof(eLanguageDataPropert), m_eLanguageType.ToString()));
    }
}
