/// <summary>
/// 资源包名字：每个资源包是 StreamingAssets 下的一个文件夹。
/// </summary>
public class ResourcePath
{
    /// <summary>
    /// Sound effects and BGM.
    /// </summary>
    public static string AudioBundleName = "audio";

    /// <summary>
    /// CG voices and their ambience, one folder per CG.
    /// </summary>
    public static string SpeakBundleName = "speak";

    /// <summary>
    /// Page prefabs, named after their page view.
    /// </summary>
    public static string PageBundleName = "page";
}
