/*
 * Holds the fifty achievement ids ACH_1 to ACH_50 as public static strings, each set to text equal
 * to its own field name. AchivementManager.ClaerAchivement reads every one of them to clear it on
 * Steam, while the ids that get unlocked reach the manager as text from stage data instead. The
 * values are passed to SteamUserStats as they are, so they must match the achievement names set up
 * for the app on Steam.
 */
using Steamworks;
/// <summary>
/// 成就代码管理枚举。
/// </summary>



public class Achievement
{
    /// <summary>
    /// The fields are static but not readonly, so assigning one at run time changes the id that
    /// every later reader, such as the clear routine, sends to Steam.
    /// </summary>
    public static string ACH_1 = "ACH_1";
    public static string ACH_2 = "ACH_2";
    public static string ACH_3 = "ACH_3";
    public static string ACH_4 = "ACH_4";
    public static string ACH_5 = "ACH_5";
    public static string ACH_6 = "ACH_6";
    public static string ACH_7 = "ACH_7";
    public static string ACH_8 = "ACH_8";
    public static string ACH_9 = "ACH_9";
    public static string ACH_10 = "ACH_10";
    public static string ACH_11 = "ACH_11";
    public static string ACH_12 = "ACH_12";
    public static string ACH_13 = "ACH_13";

    public static string ACH_14 = "ACH_14";
    public static string ACH_15 = "ACH_15";
    public static string ACH_16 = "ACH_16";
    public static string ACH_17 = "ACH_17";
    public static string ACH_18 = "ACH_18";
    public static string ACH_19 = "ACH_19";
    public static string ACH_20 = "ACH_20";
    public static string ACH_21 = "ACH_21";
    public static string ACH_22 = "ACH_22";
    public static string ACH_23 = "ACH_23";

    public static string ACH_24 = "ACH_24";
    public static string ACH_25 = "ACH_25";
    public static string ACH_26 = "ACH_26";
    public static string ACH_27 = "ACH_27";
    public static string ACH_28 = "ACH_28";
    public static string ACH_29 = "ACH_29";
    public static string ACH_30 = "ACH_30";
    public static string ACH_31 = "ACH_31";
    public static string ACH_32 = "ACH_32";
    public static string ACH_33 = "ACH_33";

    public static string ACH_34 = "ACH_34";
    public static string ACH_35 = "ACH_35";
    public static string ACH_36 = "ACH_36";
    public static string ACH_37 = "ACH_37";
    public static string ACH_38 = "ACH_38";
    public static string ACH_39 = "ACH_39";
    public static string ACH_40 = "ACH_40";
    public static string ACH_41 = "ACH_41";
    public static string ACH_42 = "ACH_42";
    public static string ACH_43 = "ACH_43";
    public static string ACH_44 = "ACH_44";
    public static string ACH_45 = "ACH_45";
    public static string ACH_46 = "ACH_46";
    public static string ACH_47 = "ACH_47";
    public static string ACH_48 = "ACH_48";
    public static string ACH_49 = "ACH_49";
    public static string ACH_50 = "ACH_50";
}
