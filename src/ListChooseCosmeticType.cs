/*
 * Spawns one cosmetic card per configured type when awakened, keeps each card keyed by its type,
 * and later fills every card with a given minion and click callback.
 */
using System.Collections.Generic;
using GameFeatures.Common.MinionData;
using UnityEngine;

public class ListChooseCosmeticType : MonoBehaviour
{
    [SerializeField]
    private List<CosmeticAddInType> listCosmeticTypeToEquip;

    [SerializeField]
    private SpawnPool cosmeticCardViewPool;

    private Dictionary<CosmeticAddInType, CosmeticCardView> dictCosmeticCardView = new Dictionary<CosmeticAddInType, CosmeticCardView>();
    private MinionDataModel curMinionData;

    void Awake()
    {
        dictCosmeticCardView.Clear();

        // A type listed twice spawns two cards, but only the last one stays in the dictionary and
        // gets filled later.
        listCosmeticTypeToEquip.ForEach(cosmeticType =>
        {
            CosmeticCardView cardView = cosmeticCardViewPool.SpawnItem<CosmeticCardView>();
            dictCosmeticCardView[cosmeticType] = cardView;
        });
    }

    public void SetUpCosmeticForMinion(MinionDataModel minionData, System.Action<CosmeticAddInType> onClickCardViewCallback)
    {
        curMinionData = minionData;
        // Each card gets its own type, so it can report that type back through the shared click
        // callback.
        foreach (var pair in dictCosmeticCardView)
        {
            pair.Value.ShowCosmetic(minionData, pair.Key, onClickCardViewCallback);
        }
    }
}
