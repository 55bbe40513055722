/*
 * Chooses which of five panels the evolve area shows for a minion and a cosmetic type, and fills
 * the cost and level texts. SetUp hides all panels and then checks in a fixed order, so exactly
 * one panel ends up active when all five are assigned. Clicking the button only forwards to
 * OnClickEvolveCallback, which the owning screen subscribes to.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Quarito;
using GameFeatures.Common.MinionData;
using UnityScreenNavigator.Runtime.Core.Screen;
using UnityScreenNavigator.Runtime.Core.Shared.Views;
using UnityScreenNavigator.Runtime.Interactivity;

public class EvolveMinionButtonControl : MonoBehaviour
{
    public Action OnClickEvolveCallback;

    [SerializeField]
    private CosmeticConfigAsset cosmeticConfigAsset;
    
    [SerializeField]
    private SkinConfig skinConfigAsset;
    
    [SerializeField]
    private CurrencyItemDataAsset currencyUseForEvolve;
    
    [SerializeField]
    private List<TextMeshProUGUI> listTxtEvolveCost;
    
    [SerializeField]
    private List<TextMeshProUGUI> listTxtHeroLvl;

    [Header("Evolve")]
    [SerializeField, Space(12)]
    private GameObject goEvolve;

    [Header("Maximum Level")]
    [SerializeField, Space(12)]
    private GameObject goMaximumLevel;

    [Header("Not Enough Coin")]
    [SerializeField, Space(12)]
    private GameObject goNotEnoughCoin;

    [Header("Cannot Change")]
    [SerializeField, Space(12)]
    private GameObject goCannotChange;
    
    [Header("Not Enough Level")]
    [SerializeField, Space(12)]
    private GameObject goNotEnoughLevel;
    
    [SerializeField]
    private TextMeshProUGUI txtRequiredLvl;

    private const string HERO_LEVEL_FORMAT = "LEVEL ";
    private const string REQUIRED_LEVEL_FORMAT = "Require Thenion Level {0} to equip";

    /// <summary>
    /// Order of checks: below the type's required level, at or above the skin's max level, above
    /// the required level, not enough currency, otherwise evolve. With required 5, max 10 and cost
    /// 100: level 3 shows not enough level; level 7 shows cannot change; level 5 with 80 currency
    /// shows not enough coin; level 5 with 120 shows evolve. Because the max check comes first, a
    /// max-level minion shows max level rather than cannot change. Evolving is offered only when
    /// the level equals the required level.
    /// </summary>
    public void SetUp(MinionDataModel minionData, CosmeticAddInType cosmeticType)
    {
        CosmeticConfigAsset.CosmeticTypeLevelConfig config = cosmeticConfigAsset.GetCosmeticTypeLevelConfig(cosmeticType);
        
        int evolveCost = skinConfigAsset.CalculateEvolveMinionCost(minionData.SkinRarity, minionData.Level);
        string costStr = evolveCost.ToString();
        // Every text in the list gets the same cost string.
        listTxtEvolveCost.ForEach(text => text.text = costStr);

        // E.g. level 7 gives "LEVEL 7".
        string lvlStr = Utils.MergeString(HERO_LEVEL_FORMAT, minionData.Level.ToString());
        listTxtHeroLvl.ForEach(text => text.text = lvlStr);
        
        float currentCurrency = currencyUseForEvolve.GetValue();
        // Runs before the checks so that only the panel chosen below stays active.
        DisableAllContent();
        if (minionData.Level < config.heroLevelRequired)
        {
            HandleNotEnoughLevel(config.heroLevelRequired);
            return;
        }
        
        if (minionData.Level >= skinConfigAsset.MaxMinionLevel)
        {
            HandleMaxLevel();
            return;
        }

        if (minionData.Level > config.heroLevelRequired)
        {
            HandleCannotChangeCosmetic();
            return;
        }

        if (currentCurrency < evolveCost)
        {
            HandleNotEnoughCoin();
            return;
        }
        
        HandleCanEvolve();
    }

    public void DisableAllContent()
    {
        // Each panel is optional; an unassigned one is skipped here and in the Handle methods.
        if (goMaximumLevel)
        {
            goMaximumLevel.SetActive(false);
        }

        if (goEvolve)
        {
            goEvolve.SetActive(false);
        }

        if (goNotEnoughCoin)
        {
            goNotEnoughCoin.SetActive(false);
        }

        if (goCannotChange)
        {
            goCannotChange.SetActive(false);
        }

        if (goNotEnoughLevel)
        {
            goNotEnoughLevel.SetActive(false);
        }
    }

    private void HandleMaxLevel()
    {
        if (goMaximumLevel)
        {
            goMaximumLevel.SetActive(true);
        }
    }

    private void HandleCanEvolve()
    {
        if (goEvolve)
        {
            goEvolve.SetActive(true);
        }
    }
    
    private void HandleNotEnoughCoin()
    {
        if (goNotEnoughCoin)
        {
            goNotEnoughCoin.SetActive(true);
        }
    }

    private void HandleCannotChangeCosmetic()
    {
        if (goCannotChange)
        {
            goCannotChange.SetActive(true);
        }
    }

    private void HandleNotEnoughLevel(int requiredLevel)
    {
        if (goNotEnoughLevel)
        {
            goNotEnoughLevel.SetActive(true);
        }
        // txtRequiredLvl is written without a null check, so it must be assigned. E.g. 5 gives
        // "Require Thenion Level 5 to equip".
        txtRequiredLvl.text = String.Format(REQUIRED_LEVEL_FORMAT, requiredLevel.ToString());
    }

    public void OnClickEvoleButton()
    {
        // Does nothing when no one has subscribed.
        OnClickEvolveCallback?.Invoke();
    }
    
    public void ShowNotEnoughEnhancer()
    {
        // The current screen in Main_Container is hard-cast, so it must implement IUIViewGroup;
        // the toast lasts 3 seconds.
        Toast.Show((IUIViewGroup)ScreenContainer.Find("Main_Container").Current, "Not enough Enhancer", 3f);
    }
}
