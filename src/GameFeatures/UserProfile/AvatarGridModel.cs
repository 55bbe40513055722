/*
 * Value type carrying a single avatar id for the user profile's avatar grid.
 */
using ThetanArena.Game.Data.So;
using UnityEngine;
using Quarito;

namespace GameFeatures.UserProfile
{
    public struct AvatarGridModel
    {
        public int avatarId;
    }
}
