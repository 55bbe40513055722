/*
 * Modal that changes the player's nickname. Start wires the close and confirm buttons and
 * subscribes to every edit of the input field. Initialize resets the field and disables confirm.
 * Each edit runs ValidateName, which either enables confirm or writes the reason for rejection.
 * Confirm validates again and sends a free change-name request. On success it updates the local
 * player data, pops the modal and shows a toast. On failure it shows the server message. Progress
 * is reported through the observable ChangeNameState.
 */
using System;
using System.Threading;
using Cysharp.Threading.Tasks;
using Cysharp.Threading.Tasks.Linq;
using GameFeatures;
using ThetanSDK.SingularSystem.Localization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityScreenNavigator.Runtime.Core.Modal;
using UnityScreenNavigator.Runtime.Core.Screen;
using UnityScreenNavigator.Runtime.Interactivity;
using Quarito.ThetaAuthAPI;
using Quarito.ThetaDataAPI;

namespace MidaTra.Runtime.Features.Profile
{
    public class ChangeNameProfile : Modal
    {
        [SerializeField] private TMP_InputField inputField;
        [SerializeField] private Button confirmButton;
        [SerializeField] private TextMeshProUGUI errorText;
        [SerializeField] private Button closeButton;
        [SerializeField] private PlayerDataAsset playerDataAsset;
        /// <summary>
        /// Starts at None. It becomes Completed only after the modal has been popped, and Failed on
        /// an API error, so outside code can wait on it.
        /// </summary>
        public AsyncReactiveProperty<ChangeNameState> ChangeNameState { get; } =
            new AsyncReactiveProperty<ChangeNameState>(Features.Profile.ChangeNameState.None);

        private const int MAX_NAME_LENGTH = 20;
        private const int MIN_NAME_LENGTH = 3;

        protected override void Start()
        {
            closeButton.onClick.AddListener(CloseClick);
            confirmButton.onClick.AddListener(ChangeNameConfirm);

            // On text field changed
            inputField.OnValueChangedAsAsyncEnumerable().Subscribe(OnInputFieldChanged);
        }

        public override UniTask Initialize()
        {
            // This only writes a message and does not disable anything. A later valid edit clears
            // the text and enables confirm.
            if (playerDataAsset.ChangeNameTickets <= 0)
            {
                errorText.text = "You don't have any change name tickets.";
            }
            
            // Clears text left from an earlier opening. Confirm stays disabled until an edit
            // passes validation.
            inputField.text = string.Empty;
            confirmButton.interactable = false;
            
            return base.Initialize();
        }
        
        /// <summary>
        /// Called for each edit. ValidateName writes its own error text on failure, so this method
        /// only toggles confirm and, on success, clears the message.
        /// </summary>
        private UniTaskVoid OnInputFieldChanged(string newName, CancellationToken _)
        {
            if (ValidateName(playerDataAsset.UserName, newName))
            {
                confirmButton.interactable = true;
                errorText.text = string.Empty;
            }
            else
            {
                confirmButton.interactable = false;
            }

            return new UniTaskVoid();
        }

        private async void CloseClick()
        {
            // The pop is awaited before the state is set, so anyone watching sees Completed only
            // once the modal is gone.
            await ModalContainer.Find("Modal_Container").Pop();
            ChangeNameState.Value = Features.Profile.ChangeNameState.Completed;
        }

        private void ChangeNameConfirm()
        {
            var request = new ChangeNameRequestModel()
            {
                newName = inputField.text,
                changeType = ChangeNameRequestModel.ChangeType.Free
            };

            // Check conditions again
            if (!ValidateName(playerDataAsset.UserName, request.newName)) return;

            ThetaDataAPI.ChangeName(request, response =>
            {
                // The local name is updated before closing, so later validation compares against
                // the new name.
                playerDataAsset.ChangeName(request.newName);
                CloseClick();
                
                Toast.Show(ScreenContainer.Find("Main_Container").Current, "Nickname changed successfully", 3f);                
            }, error =>
            {
                // A null message becomes an empty string. The state becomes Failed and the modal
                // stays open for another try.
                errorText.text = error.Message ?? "";
                ChangeNameState.Value = Features.Profile.ChangeNameState.Failed;
            });
        }

        /// <summary>
        /// Checks run in order (length, difference from the old name, no underscore), and the first
        /// failing check writes its message. Examples: "ab" fails the length check (2 is below 3),
        /// a 21-character name fails it too, "Bob_1" fails the underscore check, and "bob" against
        /// the old name "Bob" passes, because != is ordinal and case-sensitive.
        /// </summary>
        private bool ValidateName(string oldName, string newName)
        {
            int length = newName.Length;
            
            if (length >= MIN_NAME_LENGTH && length <= MAX_NAME_LENGTH)
            {
                if (newName != oldName)
                {
                    if (!newName.Contains("_"))
                    {
                        return true;
                    }
                    else // Contains symbols -> not valid
                    {
                        errorText.text = "Name cannot contain '_'";
                    }
                }
                else
                {
                    errorText.text = "Name cannot be the same as the old name";
                }
            }
            else
            {
                errorText.text = "Name must be at least " + MIN_NAME_LENGTH.ToString() + " characters and cannot exceed "
                                 + MAX_NAME_LENGTH.ToString() + " characters";
            }

            return false;
        }
    }
}
