/*
 * Declares a Sheet subtype with no members of its own, so it behaves exactly like the base
 * navigator Sheet.
 */
using Cysharp.Threading.Tasks;
using GameFeatures.UserProfile;
using ThetanSDK.SingularSystem.Localization;
using UnityEngine;
using UnityScreenNavigator.Runtime.Core.Sheet;
using Sheet = UnityScreenNavigator.Runtime.Core.Sheet.Sheet;

namespace MidaTra.Runtime.Features.Profile
{
    public class AvatarGridSheet : Sheet
    {
    }
}
