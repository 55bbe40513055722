using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The local save of the data assets: a model as JSON in PlayerPrefs under the asset's key.
/// </summary>
public static class LocalSave
{
    /// <summary>
    /// Reads the saved model; false when nothing is saved or the save does not parse.
    /// </summary>
    public static bool TryLoad<T>(string key, out T model)
    {
        model = default;
        if (!PlayerPrefs.HasKey(key))
        {
            return false;
        }

        try
        {
            model = JsonConvert.DeserializeObject<T>(PlayerPrefs.GetString(key));
            return true;
        }
        catch (JsonException e)
        {
            CommonLog.LogError($"LocalSave {key} does not parse: {e.Message}");
            return false;
        }
    }

    public static void Save<T>(string key, T model)
    {
        PlayerPrefs.SetString(key, JsonConvert.SerializeObject(model));
        PlayerPrefs.Save();
    }
}
