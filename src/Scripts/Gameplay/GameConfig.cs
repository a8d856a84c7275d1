/*
 * Holds static settings that are shared and read across the game. These are UI panel sets per
 * fight mode, option enums, login and server fields, snake and scale values, and a mapping from
 * the device language to a country code. No field is instance state, so an assignment anywhere is
 * seen everywhere. GetDefaltCountry gets the default country by passing Application.systemLanguage
 * through ToCountryCode.
 */
using FrameBase;
using System.Collections.Generic;
using UnityEngine;

public class GameConfig
{
    public class ToolsUIConfig
    {
        public string icon;
        public string name;
    }
    /// <summary>
    /// Static holder for a tool icon and name; nothing is assigned here, so it stays null until
    /// set.
    /// </summary>
    public static ToolsUIConfig sToolsUIConfig;
	/// <summary>
	/// Panel list named for item mode. Compared with TEAMUI it adds UI_SetGame and UI_TipSpr, and
	/// it lists the effect and notice panels in the other order.
	/// </summary>
	public static UI_SkinID[] ITEMUI = new UI_SkinID[]
    {
        UI_SkinID.UI_JoyStick,
        UI_SkinID.UI_NewNamePanel,
        UI_SkinID.UI_Dead,
        UI_SkinID.UI_SetGame,
        UI_SkinID.UI_BulltinNotice,
        UI_SkinID.UI_EffectPanel,
        UI_SkinID.UI_TipSpr,
        UI_SkinID.UI_FightMain
    };
    /// <summary>
    /// Six panels, all of which also appear in ITEMUI's eight.
    /// </summary>
    public static UI_SkinID[] TEAMUI = new UI_SkinID[]
    {
        UI_SkinID.UI_JoyStick,
        UI_SkinID.UI_NewNamePanel,
        UI_SkinID.UI_Dead,
        UI_SkinID.UI_EffectPanel,
        UI_SkinID.UI_BulltinNotice,
        UI_SkinID.UI_FightMain
    };
    public enum AppTypeEnum
    {
        Default = 0
    }

    public enum FightButtonType
    {
        Left,
        Right,
        UP
    }

    public enum GameType
    {
        InnerLinkMode,
        Outer,
        ThirdSDK
    }

    public enum JoystickType
    {
        Free,
        Fixed
    }

    public enum ShadowQuality
    {
        Lower,
        Mid,
        High
    }

    public enum ShadowType
    {
        None,
        OnlySelf,
        All
    }

	/// <summary>
	/// Player option defaults; as plain statics they return to these values each time the program
	/// starts.
	/// </summary>
	public static FightButtonType GameFightButtonType = FightButtonType.Left;
	public static JoystickType GameJoystickType = JoystickType.Free;
	public static ShadowQuality shadowQuality = ShadowQuality.Mid;
	public static ShadowType shadowType = ShadowType.None;
	public static string gameVersion = "v1.1.10";
	public static string scriptVersion = "45";
	public static string CurGameVersion = string.Empty;
	public static bool isUpdate = false;
	/// <summary>
	/// Login and server fields start null or false here; portIp keeps the port as a string, while
	/// fightPort is an int.
	/// </summary>
	public static string userId = null;
	public static string serverIp = null;
	public static string versionUrl = null;//address of the version service
	public static string portIp = "11001";
	public static string roleId = null;
	public static string serverID = null;
	public static bool gameServerLogin = false;
	public static bool openGameFirstLogin = true;
	public static string ANDROID_SDCARD = null;
	public static bool isSupportAccountCenter = false;
	public static GameType _GameType = GameType.ThirdSDK;
	public static bool LongLink = true;
	public static string Identification = null;
    public static string fightServerIp = null;
    public static int fightPort = 0;
    public static bool ShowUser = false;
    public static bool FirtLogin = true;
    public static string LocationPath = null;
    public static string SelfURL = null;
    /// <summary>
    /// CameraFollow subtracts this from the snake's current radius. A snake of radius 3 therefore
    /// gets the base camera height, and each unit above it adds one height step for the mode.
    /// </summary>
    public static float SnakeInitR = 3f;//进入游戏的小蛇初始半径
    public static float SnakeHeadR = 0f;
    public static float FoodScaleMax = 0f;
    public static float BulletScaleMax = 0f;
    public static float FoodScaleConstant = 0f;
    public static float BulletScaleConstant = 0f;
    public static float SnakeBulletScale = 1.8f;
    public static bool ReadlyCheckVersion = false;
    public static float s_FixedTime = 0f;
    public static AppTypeEnum AppType = AppTypeEnum.Default;
    /// <summary>
    /// One entry that maps the only AppTypeEnum value to "0".
    /// </summary>
    public static Dictionary<AppTypeEnum, string> AppTypeMap = new Dictionary<AppTypeEnum, string>()
    {
        { AppTypeEnum.Default, "0" }
    };
    /// <summary>
    /// Initial country value; GetDefaltCountry computes its own result and does not write this
    /// field.
    /// </summary>
    public static string systemCountry = "US";

    /// <summary>
    /// Flag codes; most have two letters, but entries such as "ENG" and "UN" appear as well.
    /// </summary>
    public static List<string> nationFlagLists = new List<string>
    {
        "AE",
        "AL",
        "AM",
        "AO",
        "AR",
        "AT",
        "AU",
        "AW",
        "AZ",
        "BA",
        "BD",
        "BE",
        "BG",
        "BH",
        "BL",
        "BR",
        "BY",
        "CA",
        "CH",
        "CL",
        "CN",
        "CP",
        "CR",
        "CY",
        "CZ",
        "DE",
        "DK",
        "DO",
        "DZ",
        "EC",
        "EE",
        "EG",
        "ENG",
        "ES",
        "FI",
        "FR",
        "GB",
        "GE",
        "GH",
        "GR",
        "HK",
        "HN",
        "HR",
        "HU",
        "ID",
        "IE",
        "IL",
        "IN",
        "IQ",
        "IR",
        "IT",
        "JM",
        "JO",
        "JP",
        "KE",
        "KH",
        "KR",
        "KW",
        "KZ",
        "LA",
        "LB",
        "LI",
        "LK",
        "LT",
        "LU",
        "LV",
        "LY",
        "MA",
        "MD",
        "ME",
        "MK",
        "MM",
        "MN",
        "MX",
        "MY",
        "NG",
        "NL",
        "NO",
        "NP",
        "NZ",
        "OM",
        "PA",
        "PE",
        "PH",
        "PK",
        "PL",
        "PR",
        "PT",
        "QA",
        "RO",
        "RS",
        "RU",
        "SA",
        "SE",
        "SG",
        "SI",
        "SK",
        "SV",
        "SY",
        "TH",
        "TN",
        "TR",
        "UA",
        "UN",
        "US",
        "UZ",
        "VE",
        "VN",
        "YE",
        "YU",
        "ZA"
    };
    /// <summary>
    /// Several languages share a code: Basque, Catalan and Spanish all give "ES". Chinese and
    /// ChineseSimplified give "CN", and ChineseTraditional gives "HK". The Unknown entry serves as
    /// the fallback.
    /// </summary>
    private static readonly Dictionary<SystemLanguage, string> CountryCodes = new Dictionary<SystemLanguage, string>()
    {
        { SystemLanguage.Afrikaans, "ZA" },
        { SystemLanguage.Arabic, "SA" },
        { SystemLanguage.Basque, "ES" },
        { SystemLanguage.Belarusian, "BY" },
        { SystemLanguage.Bulgarian, "BG" },
        { SystemLanguage.Catalan, "ES" },
        { SystemLanguage.Chinese, "CN" },
        { SystemLanguage.Czech, "CZ" },
        { SystemLanguage.Danish, "DK" },
        { SystemLanguage.Dutch, "NL" },
        { SystemLanguage.English, "US" },
        { SystemLanguage.Estonian, "EE" },
        { SystemLanguage.Faroese, "FO" },
        { SystemLanguage.Finnish, "FI" },
        { SystemLanguage.French, "FR" },
        { SystemLanguage.German, "DE" },
        { SystemLanguage.Greek, "GR" },
        { SystemLanguage.Hebrew, "IL" },
        { SystemLanguage.Hungarian, "HU" },
        { SystemLanguage.Icelandic, "IS" },
        { SystemLanguage.Indonesian, "ID" },
        { SystemLanguage.Italian, "IT" },
        { SystemLanguage.Japanese, "JP" },
        { SystemLanguage.Korean, "KR" },
        { SystemLanguage.Latvian, "LV" },
        { SystemLanguage.Lithuanian, "LT" },
        { SystemLanguage.Norwegian, "NO" },
        { SystemLanguage.Polish, "PL" },
        { SystemLanguage.Portuguese, "PT" },
        { SystemLanguage.Romanian, "RO" },
        { SystemLanguage.Russian, "RU" },
        { SystemLanguage.SerboCroatian, "RS" },
        { SystemLanguage.Slovak, "SK" },
        { SystemLanguage.Slovenian, "SI" },
        { SystemLanguage.Spanish, "ES" },
        { SystemLanguage.Swedish, "SE" },
        { SystemLanguage.Thai, "TH" },
        { SystemLanguage.Turkish, "TR" },
        { SystemLanguage.Ukrainian, "UA" },
        { SystemLanguage.Vietnamese, "VN" },
        { SystemLanguage.ChineseSimplified, "CN" },
        { SystemLanguage.ChineseTraditional, "HK" },
        { SystemLanguage.Unknown, "US" }
    };

    /// <summary>
    /// Any language without an entry returns the Unknown value "US"; for example, Dutch returns
    /// "NL".
    /// </summary>
    public static string ToCountryCode(SystemLanguage language)
    {
        string countryCode;
        if (CountryCodes.TryGetValue(language, out countryCode))
        {
            return countryCode;
        }
        return CountryCodes[SystemLanguage.Unknown];
    }

	/// <summary>
	/// language starts null, so the IsNullOrEmpty branch always runs and the result always comes
	/// from the device language; a "TW" result is swapped for "UN".
	/// </summary>
	public static string GetDefaltCountry() {
		string language = null;
		if (string.IsNullOrEmpty(language)) {
			language = ToCountryCode(Application.systemLanguage);
		}

		if(language == "TW")
			language = "UN";
		return language;
	}
}
