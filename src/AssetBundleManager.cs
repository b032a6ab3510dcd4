/*
 * Loads asset bundles from an AssetBundles folder under the streaming assets path and caches each
 * one by the name passed in. LoadAsset and DebugAssetNames both go through LoadAssetBundle, which
 * opens a bundle file only on the first request for that name.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public static class AssetBundleManager
{
    static string assetBundleDirectory = Path.Combine(Application.streamingAssetsPath, "AssetBundles");
    static Dictionary<string, AssetBundle> loadedBundles = new Dictionary<string, AssetBundle>();

    public static Object LoadAsset<T>(string assetBundleType, string objectNameToLoad) where T : Object
    {
        return LoadAssetBundle(assetBundleType).LoadAssetAsync<T>(objectNameToLoad).asset;
    }

    public static void DebugAssetNames(string assetBundleType)
	{
        foreach (string assetName in LoadAssetBundle(assetBundleType).GetAllAssetNames())
            Debug.Log(assetName);
	}

    public static AssetBundle LoadAssetBundle(string assetBundleType)
    {
        string assetBundlePath = assetBundleType;
        string fullPath = Path.Combine(assetBundleDirectory, assetBundlePath);
        AssetBundle readyBundle;
        // The cache key is the raw name rather than the full path, so each name maps to exactly
        // one loaded bundle.
        if (loadedBundles.ContainsKey(assetBundlePath))
        {
            readyBundle = loadedBundles[assetBundlePath];
        }
        else
        {
            readyBundle = AssetBundle.LoadFromFileAsync(fullPath).assetBundle;
            loadedBundles.Add(assetBundlePath, readyBundle);
        }
        return readyBundle;
    }
}
