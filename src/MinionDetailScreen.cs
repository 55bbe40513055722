/*
 * Screen that details one minion: skin and hero names, rarities, description, uniform, level, a 3D
 * model and an equip button. SetData stores the minion, fills texts and model from the skin
 * config, sets the button against the player's selected minion, and lists avatars of skins sharing
 * its uniform. Tapping an avatar re-renders texts and model for that skin without changing the
 * stored minion. Equipping goes through the server and pops the screen on success.
 */
using Cysharp.Threading.Tasks;
using GameFeatures.Common.MinionData;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityScreenNavigator.Runtime.Core.Screen;
using Screen = UnityScreenNavigator.Runtime.Core.Screen.Screen;

public class MinionDetailScreen : Screen
{
   [SerializeField]
   private TextMeshProUGUI txtHeroName;

   [SerializeField]
   private TextMeshProUGUI txtSkinName;

   [SerializeField]
   private TextMeshProUGUI txtSkinRarity;

   [SerializeField]
   private TextMeshProUGUI txtHeroRarity;

   [SerializeField]
   private TextMeshProUGUI txtHeroDesc;

   [SerializeField]
   private TextMeshProUGUI txtHeroLevel;

   [SerializeField]
   private TextMeshProUGUI txtUniformName;

   [SerializeField]
   private MinionUIInstantiator minionInstantiator;

   [SerializeField]
   private SkinConfig skinConfig;

   [SerializeField]
   private PlayerDataAsset mainPlayerDataAsset;

   [SerializeField]
   private Button selectButton;

   [SerializeField]
   private GameObject selectedObj;

   [SerializeField]
   private SpawnPool uniformSpawnPool;

   [SerializeField]
   private UnityEvent<HeroRarity> OnShowHeroRarity;

   [SerializeField]
   private UnityEvent<SkinRarity> OnShowSkinRarity;
   
   [SerializeField]
   private CanvasGroup canvasButtonEquip;

   [SerializeField]
   private CanvasGroup canvasHeroLevel;
   
   [SerializeField]
   private CanvasGroup canvasUniform;

   private MinionDataModel currentMinionData;

   private const string LevelStringFormat = "Lv.{0}";
   
   /// <summary>
   /// The listener is added once here, so the button keeps calling the select handler across
   /// repeated SetData calls.
   /// </summary>
   protected override void Awake() {
      selectButton.onClick.AddListener(OnClickSelectMinion);
   }

   public override Cysharp.Threading.Tasks.UniTask Initialize()
   {
      return base.Initialize();
   }

   /// <summary>
   /// The uniform list and the equip action both read the minion stored here, so it is set before
   /// either runs.
   /// </summary>
   public void SetData(MinionDataModel minionDataModel)
   {
      currentMinionData = minionDataModel;
      ShowUIMinion(minionDataModel.SkinId);
      // For a minion at level 12 this shows Lv.12.
      txtHeroLevel.text = string.Format(LevelStringFormat, minionDataModel.Level.ToString());
      CheckButtonStatus(minionDataModel);
      ShowAllUniform();
   }

   private void ShowUIMinion(int skinId)
   {
      // The model load is not awaited, so the texts below fill in before the model appears.
      minionInstantiator.ShowMinion(skinId).Forget();
      var skinInfo = skinConfig.GetSkinInfo(skinId);

      // Rarity, description and uniform texts arrive through callbacks, so each label updates
      // whenever its callback runs.
      skinInfo.GetStrHeroRarity(rarityName =>
      {
         txtHeroRarity.text = rarityName;
      });
      
      skinInfo.GetStrSkinRarity(rarityName =>
      {
         txtSkinRarity.text = rarityName;
      });

      txtHeroName.text = skinInfo.HeroName;
      txtSkinName.text = skinInfo.SkinName;
      
      skinInfo.GetStrHeroDesc(heroDesc =>
      {
         txtHeroDesc.text = heroDesc;
      });
      
      
      skinInfo.GetUniformName((uniformName) =>
      {
         txtUniformName.text = uniformName;
      });
      
      // Passes the skin's rarities to listeners set up in the inspector.
      OnShowHeroRarity?.Invoke(skinInfo.HeroRarity);
      OnShowSkinRarity?.Invoke(skinInfo.SkinRarity);
   }

   private void ShowAllUniform()
   {
      // With uniform id 0 the uniform section is hidden and no avatars are spawned.
      if (currentMinionData.skinInfo.UniformId == 0)
      {
         canvasUniform.Disable();
         return;
      }
      canvasUniform.Enable();
      
      uniformSpawnPool.Pool.Clear();
      // id skin hien tai
      var minionSkinAvatar = uniformSpawnPool.SpawnItem<MinionSkinAvatarShow>();
      // The stored minion's own skin comes first; choosing it restores the equip button and level,
      // which belong to the owned minion.
      minionSkinAvatar.ShowMinionAvatar(currentMinionData.SkinId, onClickCallback: () =>
      {
         ShowUIMinion(currentMinionData.SkinId);
         canvasButtonEquip.Enable();
         canvasHeroLevel.Enable();
      });
      
      // id cac skin con lai
      skinConfig.GetSkinInfoForUniformId(currentMinionData.skinInfo.UniformId,new System.Collections.Generic.List<int>() {currentMinionData.SkinId}).ForEach(skinInfo =>
      {
         // Other skins with the same uniform, excluding the current one, are previews only, so
         // their clicks hide equip and level.
         var otherSkinAvatar = uniformSpawnPool.SpawnItem<MinionSkinAvatarShow>();
         otherSkinAvatar.ShowMinionAvatar(skinInfo.skinId, onClickCallback: () =>
         {
            ShowUIMinion(skinInfo.skinId);
            canvasButtonEquip.Disable();
            canvasHeroLevel.Disable();
         });
      });
   }

   public void OnClickSelectMinion()
   {
      // On success the screen closes; the minion sent is the stored one, not any skin being
      // previewed.
      mainPlayerDataAsset.CallServerSetMinionUsing(currentMinionData, () =>
      {
         CloseScreen();
      }, (errorCode) =>
      {
        
      });

       
   }
   
   private void CheckButtonStatus(MinionDataModel curChoosingMinion)
   {
      // The already selected minion shows the selected marker instead of the button; either
      // reference may be left unset.
      if (curChoosingMinion.Id == mainPlayerDataAsset.GetSelectedMinionId())
      {
         if (selectButton)
         {
            selectButton.gameObject.SetActive(false);
         }

         if (selectedObj)
         {
            selectedObj.SetActive(true);
         }
      }
      else
      {
         if (selectButton)
         {
            selectButton.gameObject.SetActive(true);
         }

         if (selectedObj)
         {
            selectedObj.SetActive(false);
         }
      }
   }

   public void CloseScreen()
   {
      // Pops the top screen from the container registered as Main_Container.
      global::UnityScreenNavigator.Runtime.Core.Screen.ScreenContainer.Find("Main_Container").Pop(true);
   }
}
