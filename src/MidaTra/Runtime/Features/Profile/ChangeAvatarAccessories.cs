/*
 * Declares a modal that holds inspector references to a close button, a sheet container and an
 * array of sheets. It adds no behaviour of its own, so all it does comes from the base Modal.
 */
using Cysharp.Threading.Tasks;
using DG.Tweening;
using GameFeatures.UserProfile;
using ThetanSDK.SingularSystem.Localization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityScreenNavigator.Runtime.Core.Modal;
using UnityScreenNavigator.Runtime.Core.Shared;
using UnityScreenNavigator.Runtime.Core.Sheet;
using UnityScreenNavigator.Runtime.Foundation;
using UnityScreenNavigator.Runtime.Foundation.UI;
using Quarito.ThetaAuthAPI;
using Sheet = UnityScreenNavigator.Runtime.Core.Sheet.Sheet;

namespace MidaTra.Runtime.Features.Profile
{
    public class ChangeAvatarAccessories : Modal
    {
        [SerializeField] private Button closeButton;
        [SerializeField] private SheetContainer sheetContainer;
        [SerializeField] private Sheet[] sheets;
    }
}
