using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace GameFeatures.Loading.Preloading
{
    /// <summary>
    /// Downloads the remote content of the game's Addressables labels before the home scene loads.
    /// </summary>
    [CreateAssetMenu(fileName = "DownloadThetanRivalsAssets", menuName = "Loading controller/DownloadThetanRivalsAssets")]
    public class DownloadThetanRivalsAssets : ScriptableObject
    {
        [SerializeField] private List<string> labels = new List<string>();

        /// <summary>
        /// False as soon as one label fails; the caller offers a retry.
        /// </summary>
        public async UniTask<bool> DownloadAssets(float percentage)
        {
            foreach (var label in labels)
            {
                var handle = Addressables.DownloadDependenciesAsync(label);
                await handle.ToUniTask();
                bool isSucceeded = handle.Status == AsyncOperationStatus.Succeeded;
                Addressables.Release(handle);
                if (!isSucceeded)
                {
                    CommonLog.LogError($"DownloadAssets failed on {label}");
                    return false;
                }
            }

            CommonLog.Log($"DownloadAssets done ({labels.Count} labels, {percentage} of the loading)");
            return true;
        }
    }
}
