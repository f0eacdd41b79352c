/*
 * Loads audio clips and page prefabs out of asset bundles under StreamingAssets, opening each
 * bundle on its first request and reusing it from AssetBundleDic afterwards.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 资源加载管理器。每个资源包只加载一次。
/// </summary>
public class ResourceLoadManager : Singletone<ResourceLoadManager>
{
    private Dictionary<string, AssetBundle> AssetBundleDic = new Dictionary<string, AssetBundle>();

    private AssetBundle LoadAssetBundle(string BundleName)
    {
        if (!AssetBundleDic.ContainsKey(BundleName))
        {
            // Whatever LoadFromFile returns is cached under the name, so each bundle name is
            // opened from disk at most once.
            AssetBundleDic.Add(BundleName, AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/" + BundleName));
        }
        return AssetBundleDic[BundleName];
    }

    /// <summary>
    /// A missing clip gives null.
    /// </summary>
    public AudioClip ResourceLoadAudio(string BundleName, string Name)
    {
        return LoadAssetBundle(BundleName).LoadAsset<AudioClip>(Name);
    }

    public AudioClip ResourceLoadAudio(string BundleName, string Path, string Name)
    {
        // Path "a" and Name "b" ask the bundle for "a/b".
        return ResourceLoadAudio(BundleName, Path + "/" + Name);
    }

    public GameObject ResourceLoadPage(string PageName)
    {
        return LoadAssetBundle(ResourcePath.PageBundleName).LoadAsset<GameObject>(PageName);
    }
}
