/// <summary>
/// 音频类型与名字。
/// </summary>
public class AudioType
{
    /// <summary>
    /// 鼠标悬停按钮音效类型。
    /// </summary>
    public static string HoverButton = "shubiaochupeng1";

    /// <summary>
    /// 鼠标按下按钮音效类型。
    /// </summary>
    public static string DownButton = "";

    /// <summary>
    /// 鼠标抬起按钮音效类型。
    /// </summary>
    public static string UpButton = "dianji1";

    /// <summary>
    /// 页面跳转。
    /// </summary>
    public static string PageJump = "jiemiandakai";


    /// <summary>
    /// 页面切换。
    /// </summary>
    public static string PageSwitch = "jiemianqiehuan";

    /// <summary>
    /// 页面关闭。
    /// </summary>
    public static string PageClose = "jiemianguanbi1";

    /// <summary>
    /// 挑战成功
    /// </summary>
    public static string ChallengeWin = "chenggong1";


    /// <summary>
    /// 挑战失败
    /// </summary>
    public static string ChallengeLose = "shibai";

    /// <summary>
    /// 撞墙
    /// </summary>
    public static string HitBox = "zhuangqiang2";

    /// <summary>
    /// 移动箱子
    /// </summary>
    public static string BoxMove = "moca";

    /// <summary>
    /// 角色没移动音效
    /// </summary>
    public static string NoBoxMove = "tuibudong";

    /// <summary>
    /// 地图铺满
    /// </summary>
    public static string FullMap = "tianchong2(yanshi)";

    /// <summary>
    /// 方块掉落
    /// </summary>
    public static string DropHole = "diaoluo";

    /// <summary>
    /// 地图上升
    /// </summary>
    public static string MapBreak = "yincangrukou1";

    /// <summary>
    /// 获得金碎片
    /// </summary>
    public static string GetGold = "suipian2";

    /// <summary>
    /// 目的地抵达
    /// </summary>
    public static string GetTarget = "mudidi";

    /// <summary>
    /// 出现的能量满
    /// </summary>

    public static string PowerFull = "chongnengwancheng2";


    /// <summary>
    /// 出现的上升物
    /// </summary>
    public static string AppearInlet = "yincangrukou4";

    /// <summary>
    /// 进入幻境的音效
    /// </summary>
    public static string EnterSound = "yincangguankaiqi(chang)";

    /// <summary>
    /// 刷新关卡音效
    /// </summary>
    public static string RefreshLevel = "shuaxin";

    #region BGM
    /// <summary>
    /// BGM名字前缀
    /// </summary>
    public static string BGM = "BGM_";

    /// <summary>
    /// 页面通用BGM
    /// </summary>
    public static string PageBGM = "title";

    /// <summary>
    /// 特殊Stage 13 BGM.
    /// </summary>
    public static string SpeciBGM = "Stage13";

    /// <summary>
    /// BGM进入时播放的环境音
    /// </summary>
    public static string EnvironmentAudio = "_EA";

    #endregion

}
