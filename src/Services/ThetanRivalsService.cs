using System;
using System.Collections.Generic;
using GameFeatures.Common.MinionData;
using UnityEngine;

namespace Services
{
    /// <summary>
    /// The lobby server's record of each user's selected hero: its skin and the ids of its cosmetic
    /// add-ins by server key ("glow", "dance" …; -1 for an empty slot). The lobby server runs in the
    /// player's own process (FishNet host mode), so the user it serves is this player, whose
    /// selection is the one the game loaded and keeps (PlayerDataAsset). A user it has no record of
    /// has selected nothing: the default hero, no cosmetics.
    /// </summary>
    public class ThetanRivalsService : MonoSingleton<ThetanRivalsService>
    {
        public class UserSelectedMinion
        {
            public int Skin;
            public Dictionary<string, int> AddIns = new Dictionary<string, int>();
        }

        [SerializeField] private PlayerDataAsset _playerData;

        public UserSelectedMinion GetUserSelectedMinion(string userId)
        {
            var minion = !string.IsNullOrEmpty(userId) && userId == _playerData.UserId
                ? _playerData.GetSelectedMinionModel()
                : DataCreatorUtils.CreateDefaultInstance<MinionDataModel>();
            var selected = new UserSelectedMinion { Skin = minion.SkinId };
            foreach (CosmeticAddInType type in Enum.GetValues(typeof(CosmeticAddInType)))
            {
                var key = type.GetAddInType();
                if (key.Length > 0)
                    selected.AddIns[key] = minion.CosmeticUsing.GetCosmeticID(type);
            }
            return selected;
        }
    }
}
