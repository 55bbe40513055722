/*
 * Renders one minion tile in a collection list. Repaint is the entry point: it stores the model,
 * rebinds the button and refreshes the selection frame, avatar, level text, "in use" mark and
 * evolve indicator. A click raises OnClick with the model that was bound at the time. Because the
 * tile subscribes itself to OnClick in Start, a click also shows its own selected frame.
 * HandleSelectNewMinion and SelectItem update the tile afterwards without a full repaint, and
 * OnDestroy releases the tile's addressable cache.
 */
using System;
using Cysharp.Threading.Tasks;
using GameFeatures.Common.MinionData;

using GameFeatures.Mint;
using GameFeatures.MinionCollection;
using MidaTra.Runtime.Features.Common;
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace MidaTra.Runtime.Features.Minion
{
    [RequireComponent(typeof(MinionSkinAvatarShow))]
    public class MinionItemView : MonoBehaviour
    {
        [SerializeField] private GameObject selectedFrame;
        [SerializeField] private GameObject objUsing;
        [SerializeField] private GameObject newTag;
        [SerializeField] private GameObject locked;
        [SerializeField] private MinionSkinAvatarShow minionAvatarShow;
        [SerializeField] private Button button;
        [SerializeField] private TextMeshProUGUI txtHeroLevel;

        [Header("Battle Cap")]
        [Space(12)]
        [SerializeField] private GameObject objNonNFT;
        [SerializeField] private GameObject objBattleCap;
        [SerializeField] private TextMeshProUGUI txtBattleCap;
        
        [Header("Evolve")]
        [SerializeField] private Image imgCanEvolve;
        
        [Header("Data Asset")]
        [Space(12)]
        [SerializeField] private PlayerDataAsset mainPlayerDataAsset;
        [SerializeField] private SkinConfig skinConfigAsset;
        [SerializeField] private CurrencyItemDataAsset currencyUseForEvolve;
        [SerializeField] private CosmeticConfigAsset cosmeticConfigAsset;
        
        [Space(12)]
        public Action<MinionDataModel> OnClick;

        private MinionDataModel minionDataModel;

        private void Start()
        {
            // Start runs once per component, so the tile adds its own selection handler only once,
            // next to any outside subscribers.
            OnClick += OnSelected;
        }

        /// <summary>
        /// Owned by this tile and released in OnDestroy.
        /// </summary>
        private AddressableResourceCache addressableCache = new AddressableResourceCache(3, 10);
        
        private void OnSelected(MinionDataModel obj)
        {
            SelectItem(true);
        }

        public void Repaint(MinionDataModel model, bool selected)
        {
            minionDataModel = model;
            
            // A tile can be repainted many times with different models. Clearing the listeners
            // first stops clicks from firing once per earlier Repaint with older models.
            button.onClick.RemoveAllListeners();
            // Listen Events
            button.onClick.AddListener(() =>
            {
                // The lambda captures the model passed to this call, so the click reports the
                // model from the latest Repaint.
                OnClick?.Invoke(model);
            });

            SelectItem(selected);
            newTag.SetActive(false);
            locked.SetActive(false);
        
            SetBackground(model.skinInfo.HeroRarity);
            SetIcon();
            SetUpUIBattleCap(model);
            SetUpUIEvolve(model);

            if (objUsing)
            {
                // Marks the tile as "in use" when its id matches the player's selected minion id.
                objUsing.SetActive(model.Id == mainPlayerDataAsset.GetSelectedMinionId());
            }

            // For example, Level 5 becomes "Lv. 5".
            txtHeroLevel.text = "Lv. " + model.Level;
        }

        private void SetBackground(HeroRarity heroRarity)
        {
        }
    
        private void SetIcon()
        {          
            if (minionAvatarShow)
            {               
                // Set avatar                
                minionAvatarShow.ShowMinionAvatar(minionDataModel.SkinId);
            }
        }

        private void OnDestroy()
        {
            addressableCache.UnloadAsyncAllAddressable().Forget();
        }

        public void HandleSelectNewMinion(MinionDataModel newMinion)
        {
            // Compares against the model stored by the last Repaint, so Repaint must run before
            // this call.
            objUsing.SetActive(newMinion.Id == minionDataModel.Id);
        }

        public void SelectItem(bool selected)
        {
            selectedFrame.SetActive(selected);
        }
    
        private void SetUpUIBattleCap(MinionDataModel minionData)
        {
        }
    
        /// <summary>
        /// The evolve indicator follows the evolve button: below the max level, at exactly the level
        /// a slot needs, and with the held currency at least the cost for this skin rarity and level
        /// (equal counts as affordable).
        /// </summary>
        private void SetUpUIEvolve(MinionDataModel minionData)
        {
            var costCurrency = skinConfigAsset.CalculateEvolveMinionCost(minionData.SkinRarity, minionData.Level);
            // The slot config comes from the cosmetic type mapped to the minion's current level,
            // so heroLevelRequired refers to that level's slot.
            var slotConfig = cosmeticConfigAsset.GetCosmeticTypeLevelConfig(cosmeticConfigAsset.GetCosmeticTypeForMinionLevel(minionData.Level));
            // Example: level 10 with a max of 30, a slot requiring level 10, a cost of 500 and 500
            // held gives true. The same minion at level 11, when its slot still requires 10, gives
            // false.
            bool canEvolve = minionData.Level < skinConfigAsset.MaxMinionLevel && minionData.Level == slotConfig.heroLevelRequired
                && currencyUseForEvolve.GetValue() >= costCurrency;

            // Both branches set the flag, so a reused tile never keeps an indicator left over from
            // an earlier model.
            if (canEvolve)
            {
                imgCanEvolve.enabled = true;
            }
            else
            {
                imgCanEvolve.enabled = false;
            }
        }
    }
}
