/*
 * Declares the data used when opening a hero box. A request body carries the box type. A storage
 * record holds an access token with its expiry time, plus a box type and an amount. Serializable
 * result types pair a hero id and type number with its skin details and its hero stats. The
 * OpenBoxAPI component holds string keys for the stored values and a static request entry point
 * that takes the body, an access token and separate success and error callbacks.
 */
using System;
using Quarito;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;

namespace API
{
    public class OpenBoxAPI : MonoBehaviour
    {
        /// <summary>
        /// Four storage keys that line up with the four fields of LocalStorageData: token, expiry,
        /// box type and box amount.
        /// </summary>
        private const string LS_ACCESS_TOKEN_KEY = "LS_ACCESS_TOKEN_KEY";
        private const string LS_ACCESS_TOKEN_EXPIRY_KEY = "LS_ACCESS_TOKEN_EXPIRY_KEY";
        private const string THETAN_OPEN_BOX_TYPE = "THETAN_OPEN_BOX_TYPE";
        private const string THETAN_OPEN_BOX_AMOUNT = "THETAN_OPEN_BOX_AMOUNT";
        private static LocalStorageData _LocalStorageData;
        
        
        /// <summary>
        /// Results and failures come back through the two callbacks, not through a return value.
        /// </summary>
        public static void RequestThetanBox(ThetanBoxRequestBody reqBody, String accessToken, Action<HeroThetanBoxInfo> callback, Action<QuaritoResponseError> errorCallback)
        {
           
        }
    }

    public class ThetanBoxRequestBody
    {
        public BoxType boxType;
    }

    public class LocalStorageData
    {
        public string accessToken;
        public long accessTokenExpiryTime;
        public BoxType boxType;
        public int boxAmount;
    }

    [Serializable]
    public class HeroThetanBoxInfo
    {
        public string heroId;
        public int heroTypeId;
        public SkinInfo skinInfo;
        public HeroInfo heroInfo;
    }

    [Serializable]
    public class SkinInfo
    {
        public int id;
        public int heroTypeId;
        public GameFeatures.Common.MinionData.HeroRarity heroRarity;
        public GameFeatures.Common.MinionData.SkinRarity skinRarity;
        public string imageAvatar;
        public string imageFull;
        public long cost;
        public string name;
    }

    [Serializable]
    public class HeroInfo
    {
        public GameFeatures.Common.MinionData.HeroRarity rarity;
        public HeroRole role;
        public int dmg;
        public int hp;
        public float atkSpeed;
        public float speed;
        public string name;
        public int furyRequired;
        public int maxLevel;
        public string description;
    }
}
