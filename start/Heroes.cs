// The start's part of the hero and cosmetic screens' prefabs (DESIGN.md, Wiring): the views their
// scripts index or bind that the wiring cannot make alone (arrays and lists, panels nested as the
// prefab nests them, listeners the editor saved), the hero preview containers with their cosmetic
// providers, the cosmetic detail previews, and the blank placeholder hero models.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEditor.Events;
using GameFeatures.Common.MinionData;
using Com.TheFallenGames.OSA.CustomAdapters.GridView;
using MidaTra.Runtime.Features.Minion;
using MidaTra.Runtime.Features.Minion.Grids;
using Quarito.CodeGen.Addressables;
using StandIn;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Start
{
    static class Heroes
    {
        /// <summary>The add-in slots, in the order of the hero levels that open them.</summary>
        static readonly CosmeticAddInType[] Slots =
        {
            CosmeticAddInType.GlowCosmetic, CosmeticAddInType.FootprintCometic, CosmeticAddInType.DanceCosmetic,
            CosmeticAddInType.BackBlingCosmetic, CosmeticAddInType.FlyCosmetic,
        };

        const string SkinPreview = "CosmeticDetailSkinPreview", ItemPreview = "CosmeticDetailItemPreview";

        static readonly Type CosmeticDetailScreen = typeof(Constant).Assembly.GetType("CosmeticDetailScreen");

        public static void Register()
        {
            Wiring.RegisterPrefab("character_selector", MinionScreen);
            Wiring.RegisterPrefab("character_detail", MinionDetail);
            Wiring.RegisterPrefab("equip_cosmetic", EquipCosmetic);
            Wiring.RegisterPrefab("cosmetic_detail", CosmeticDetail);
            Wiring.RegisterPrefab(AddressableKey.GameFeatures_Prefabs.HomeMenuCharacterContainer, parent =>
                Preview(parent, AddressableKey.GameFeatures_Prefabs.HomeMenuCharacterContainer, typeof(HomeCosmeticContainer)));
            Wiring.RegisterPrefab(AddressableKey.GameFeatures_Prefabs.SelectCharacterContainer, parent =>
                Preview(parent, AddressableKey.GameFeatures_Prefabs.SelectCharacterContainer, typeof(EquipCosmeticContainer)));
            Wiring.RegisterPrefab(SkinPreview, DetailSkinPreview);
            Wiring.RegisterPrefab(ItemPreview, DetailItemPreview);
            var skins = (Dictionary<int, SkinInfo>)typeof(SkinConfig).GetField("dicSkinInfo", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(Wiring.Asset<SkinConfig>());
            foreach (var skin in skins.Values) Wiring.RegisterPrefab(skin.addressableKeyMenuSkin, parent => Hero(parent, skin.addressableKeyMenuSkin));
            RaritySprites(typeof(HeroRaritySprConfig), typeof(HeroRarity), "heroRarity");
            RaritySprites(Type("SkinRaritySprConfig"), typeof(SkinRarity), "skinRarity");
        }

        // ---- screens ------------------------------------------------------------------------------

        /// <summary>The hero list: the rarity filters All, Common, Epic, Legendary (All on), the slot cards, the evolve panels.</summary>
        static GameObject MinionScreen(Transform parent)
        {
            var screen = Wiring.Create<MinionScreen>("character_selector", parent);
            var filters = Wiring.Create<ToggleGroup>("filters", screen.transform);
            screen.Set("toggles", new[] { "All", "Common", "Epic", "Legendary" }.Select(name =>
            {
                var toggle = Wiring.Create<Toggle>(name, filters.transform);
                toggle.group = filters;
                toggle.SetIsOnWithoutNotify(name == "All");
                return toggle;
            }).ToArray());
            foreach (var list in screen.GetComponentsInChildren<ListChooseCosmeticType>(true)) SlotCards(list);
            EvolvePanels(screen.GetComponentInChildren<EvolveMinionButtonControl>(true));
            var heroes = screen.GetComponentInChildren<MinionGridAdapter>(true);
            Art(Cell<MinionItemView>(heroes, heroes.Parameters), "selectedFrame", "objUsing", "imgCanEvolve");
            Art(screen, "selectedObj");
            // The small slot list and the shrink button show while the hero list is expanded.
            screen.transform.Find("miniListChooseEquipCosmetic").gameObject.SetActive(false);
            screen.transform.Find("btnShrinkMinionList").gameObject.SetActive(false);
            return Host.WithPreview(screen.gameObject);
        }

        /// <summary>One card per slot; the card's lock, empty and info groups hold their views, and a tap opens the slot.</summary>
        static void SlotCards(ListChooseCosmeticType list)
        {
            list.Set("listCosmeticTypeToEquip", Slots.ToList());
            var card = On<CosmeticCardView>(Template(list.GetComponentInChildren<SpawnPool>(true), "cosmeticCard"));
            Host.Nest(card.gameObject, ("fxSlash", "canvasCurrentLevelSlot"), ("imgCosmeticIcon", "canvasInfo"), ("txtCosmeticName", "canvasInfo"),
                ("txtCosmeticTypeName", "canvasInfo"));
            card.Set("listTxtUnlockAtLvl", new List<TextMeshProUGUI> { View<TextMeshProUGUI>(card.transform.Find("canvasLock"), "txtUnlockAtLvl") });
            On<Button>(card.gameObject).onClick.AddPersistentListener(card.OnClickCard);
            Art(card.transform.Find("canvasCurrentLevelSlot"), "fxSlash");
        }

        /// <summary>The five panels with what each shows: the evolve button and its cost, the not-enough-coin button and its cost, the required level, the max-level and cannot-change art.</summary>
        static void EvolvePanels(EvolveMinionButtonControl control)
        {
            var evolve = View<Button>(control.transform.Find("goEvolve"), "btnEvolve");
            evolve.onClick.AddPersistentListener(control.OnClickEvoleButton);
            var notEnough = View<Button>(control.transform.Find("goNotEnoughCoin"), "btnNotEnoughCoin");
            notEnough.onClick.AddPersistentListener(control.ShowNotEnoughEnhancer);
            control.Set("listTxtEvolveCost", new List<TextMeshProUGUI> { View<TextMeshProUGUI>(evolve.transform, "txtEvolveCost"), View<TextMeshProUGUI>(notEnough.transform, "txtEvolveCost") });
            control.Set("listTxtHeroLvl", new List<TextMeshProUGUI> { View<TextMeshProUGUI>(control.transform, "txtHeroLevel") });
            Host.Nest(control.gameObject, ("txtRequiredLvl", "goNotEnoughLevel"));
            Art(control, "goMaximumLevel", "goCannotChange");
        }

        /// <summary>The hero detail: the uniform avatars (a tap shows that uniform), the parts the uniforms hide, the close button.</summary>
        static GameObject MinionDetail(Transform parent)
        {
            var screen = Wiring.Create<MinionDetailScreen>("character_detail", parent);
            var pool = screen.GetComponentInChildren<SpawnPool>(true);
            var avatar = On<MinionSkinAvatarShow>(Template(pool, "uniformAvatar"));
            On<Button>(avatar.gameObject).onClick.AddPersistentListener(avatar.OnClickAvatar);
            Rarity<Image, SkinRarityImgSelector, SkinRarity>(avatar, "imgSkinRarity", "OnShowSkinRarity", "imgTarget", s => s.SetSkinRarityRarity);
            // The hero's and the skin's rarity: their art, and the colour of their names.
            Rarity<Image, HeroRarityImgSelector, HeroRarity>(screen, "imgHeroRarity", "OnShowHeroRarity", "imgTarget", s => s.SetHeroRarity);
            Rarity<Image, SkinRarityImgSelector, SkinRarity>(screen, "imgSkinRarity", "OnShowSkinRarity", "imgTarget", s => s.SetSkinRarityRarity);
            var colours = Fill(screen.gameObject.AddComponent<RarityTextColorSelector>()
                .Set("targetHeroRarity", screen.transform.Find("txtHeroRarity").GetComponent<TextMeshProUGUI>())
                .Set("targetSkinRarity", screen.transform.Find("txtSkinRarity").GetComponent<TextMeshProUGUI>()));
            Lobby.Field<UnityEvent<HeroRarity>>(screen, "OnShowHeroRarity").AddPersistentListener(colours.SetHeroRarity);
            Lobby.Field<UnityEvent<SkinRarity>>(screen, "OnShowSkinRarity").AddPersistentListener(colours.SetSkinRarity);
            Host.Nest(screen.gameObject, ("uniformSpawnPool", "canvasUniform"), ("selectButton", "canvasButtonEquip"), ("selectedObj", "canvasButtonEquip"),
                ("txtHeroLevel", "canvasHeroLevel"));
            View<Button>(screen.transform, "btnClose").onClick.AddPersistentListener(screen.CloseScreen);
            return Host.WithPreview(screen.gameObject);
        }

        /// <summary>
        /// The cosmetic list of one slot: the grid and its preview event are the preview cosmetics
        /// (CosmeticUsingDataSO), whose changes reach HandleChangeCosmetic; the empty views and the
        /// content views; the evolve panels and the confirm popup (closed); close, detail and shop buttons.
        /// </summary>
        static GameObject EquipCosmetic(Transform parent)
        {
            var screen = Wiring.Create<EquipCosmeticScreen>("equip_cosmetic", parent);
            var preview = Wiring.Asset<CosmeticUsingDataSO>();
            var grid = screen.GetComponentInChildren<CosmeticGridAdapter>(true);
            grid.Set("cosmeticChangeEvent", preview);
            var cell = Cell<CosmeticItemView>(grid, grid.Parameters);
            Art(cell, "imgSelectedFrame");
            Rarity<TextMeshProUGUI, CosmeticRarityTextApplier, CosmeticRarity>(cell, "txtRarity", "eventApplyCosmeticRarity", "txtTarget", a => a.ApplyRarity);
            Rarity<Image, CosmeticRarityGraphicColor, CosmeticRarity>(cell, "imgRarity", "eventApplyCosmeticRarity", "_graphicTarget", g => g.ApplyRarity);
            var response = new UnityEvent<ChangeCosmeticArgs>();
            response.AddPersistentListener(screen.HandleChangeCosmetic);
            Wiring.Create<GameEventChangeCosmeticListener>("cosmeticChangeListener", screen.transform).Set("GameEvent", preview).Set("UnityEventResponse", response);
            screen.Set("listCosmeticTypeAutoApply", new List<CosmeticAddInType> { CosmeticAddInType.GlowCosmetic, CosmeticAddInType.BackBlingCosmetic });

            var control = screen.GetComponentInChildren<EvolveMinionButtonControl>(true);
            EvolvePanels(control);
            var detail = View<Button>(screen.transform, "btnCosmeticDetail");
            detail.onClick.AddPersistentListener(screen.ShowCosmeticDetail);
            View<Button>(screen.transform, "btnGoToShop").onClick.AddPersistentListener(screen.OnClickGoToShop);
            View<Button>(screen.transform, "btnClose").onClick.AddPersistentListener(screen.CloseScreen);
            grid.Set("listGOEmpty", new List<GameObject> { grid.transform.Find("txtEmpty").gameObject, grid.transform.Find("imgEmptyCosmeticType").gameObject });
            grid.Set("listGOContent", new List<GameObject> { control.gameObject, screen.transform.Find("txtCosmeticName").gameObject, detail.gameObject });

            var popup = screen.GetComponentInChildren<PopupConfirmEvolveMinion>(true);
            Host.Nest(popup.gameObject, ("content", "popupCanvasGroup"), ("txtDesc", "content"), ("txtEvovleCost", "content"), ("txtCosmeticType", "content"),
                ("txtCosmeticName", "content"), ("imgCosmeticIcon", "content"), ("btnConfirm", "content"), ("cosmeticTypeImgApplier", "content"));
            View<Button>(popup.transform.Find("popupCanvasGroup/content"), "btnCancel").onClick.AddPersistentListener(popup.ClosePopup);
            popup.GetComponentInChildren<CanvasGroup>(true).Disable();
            return Host.WithPreview(screen.gameObject);
        }

        /// <summary>The cosmetic detail: the preview prefab for each slot (the hero wearing it, or the item alone), the close button.</summary>
        static GameObject CosmeticDetail(Transform parent)
        {
            var screen = Wiring.Create(CosmeticDetailScreen, "cosmetic_detail", parent);
            var spawner = screen.GetComponentInChildren<CosmeticDetailModelSpawner>(true);
            spawner.Set("listCosmeticModelConfig", new List<CosmeticDetailModelSpawner.CosmeticDetailModelConfig>
            {
                new() { prefabName = SkinPreview, listCosmeticType = new List<CosmeticAddInType> { CosmeticAddInType.GlowCosmetic, CosmeticAddInType.DanceCosmetic, CosmeticAddInType.FlyCosmetic } },
                new() { prefabName = ItemPreview, listCosmeticType = new List<CosmeticAddInType> { CosmeticAddInType.FootprintCometic, CosmeticAddInType.BackBlingCosmetic } },
            });
            View<Button>(screen.transform, "btnClose").onClick.AddPersistentListener((UnityAction)Delegate.CreateDelegate(typeof(UnityAction), screen, "CloseScreen"));
            Rarity<TextMeshProUGUI, CosmeticRarityTextApplier, CosmeticRarity>(screen, "txtCosmeticRarity", "onApplyCosmeticRarity", "txtTarget", a => a.ApplyRarity);
            return screen.gameObject;
        }

        // ---- hero previews ------------------------------------------------------------------------

        /// <summary>
        /// A hero preview container: the skin control, the source of the cosmetics it wears (the
        /// player's, or the previewed ones), the marker of the previewed slot, and one provider per slot
        /// with the controllers that play its preview.
        /// </summary>
        static GameObject Preview(Transform parent, string key, Type cosmetics)
        {
            var skin = Wiring.Create<MenuHomeSkinControl>(key, parent);
            var go = skin.gameObject;
            Fill(go.AddComponent(cosmetics));
            var marker = Fill(go.AddComponent(Type("PreviewCosmeticAddInType")));
            var animation = On<AnimationOverride>(go);
            On<GlowCosmeticProvider>(go);
            var footprint = Provider<PreviewFootprintCosmeticProvider>(go, CosmeticAddInType.FootprintCometic, animation);
            var dance = Provider<DanceAnimationCosmeticProvider>(go, CosmeticAddInType.DanceCosmetic, animation);
            var backBling = Provider<BackBlingCosmeticProvider>(go, CosmeticAddInType.BackBlingCosmetic, animation);
            var fly = Provider<PreviewFlyCraftCosmeticProvider>(go, CosmeticAddInType.FlyCosmetic, animation);
            Fill(go.AddComponent<PreviewFootprintController>().Set("footprintApplier", footprint));
            Fill(go.AddComponent<PreviewSelectDanceCosmeticControl>().Set("danceCosmeticApplier", dance));
            Fill(go.AddComponent(Type("PreviewSelectBackblingController")).Set("backblingCosmeticApplier", backBling).Set("previewAddInType", marker)).Set("skinAnimator", null);
            // The animator is the skin's, set when the skin spawns: the prefab holds none.
            UnityEngine.Object.DestroyImmediate(go.transform.Find("skinAnimator").gameObject);
            Fill(go.AddComponent(Type("PreviewSelectFlyCosmetic")).Set("cosmeticProvider", fly));
            return go;
        }

        /// <summary>A provider of a slot that follows the skin, on the container, with the container's animation override.</summary>
        static T Provider<T>(GameObject go, CosmeticAddInType slot, AnimationOverride animation) where T : LobbyCharacterCosmeticPoolGameObject
        {
            var provider = go.AddComponent<T>().Set("_type", slot);
            if (provider is IAnimatorAbleSetUp) provider.Set("_animationOverride", animation);
            if (provider is PreviewFlyCraftCosmeticProvider) provider.Set("animationOverride", animation).Set("scaleFactor", 1f);
            Fill(provider);
            return provider;
        }

        /// <summary>The detail preview of a slot worn by the hero (glow, dance, fly): the skin control, the one cosmetic, its providers.</summary>
        static GameObject DetailSkinPreview(Transform parent)
        {
            var skin = Wiring.Create<MenuHomeSkinControl>(SkinPreview, parent);
            var go = skin.gameObject;
            Fill(go.AddComponent(Type("SingleTypeCosmeticData")));
            Fill(go.AddComponent(Type("MenuPreviewGlowCosmeticProvider")));
            var animation = On<AnimationOverride>(go);
            Provider<DanceAnimationCosmeticProvider>(go, CosmeticAddInType.DanceCosmetic, animation);
            Provider<PreviewFlyCraftCosmeticProvider>(go, CosmeticAddInType.FlyCosmetic, animation);
            return go;
        }

        /// <summary>The detail preview of a slot shown alone (footprint, back bling): the one cosmetic, its providers at their spawn points.</summary>
        static GameObject DetailItemPreview(Transform parent)
        {
            var data = Wiring.Create(Type("SingleTypeCosmeticData"), ItemPreview, parent);
            Fill(data.gameObject.AddComponent(Type("DetailFootPrintProvider")));
            Fill(data.gameObject.AddComponent(Type("DetailBackblingCosmeticProvider")));
            return data.gameObject;
        }

        /// <summary>A blank placeholder hero model: an animator, and the points the back bling and the glow attach to.</summary>
        static GameObject Hero(Transform parent, string key)
        {
            var hero = Wiring.Create<Animator>(key, parent);
            foreach (var point in new[] { "BackBlingAttachPoint", "GlowAttachPoint" }) new GameObject(point).transform.SetParent(hero.transform, false);
            return hero.gameObject;
        }

        // ---- helpers ------------------------------------------------------------------------------

        static Type Type(string name) => typeof(Constant).Assembly.GetType(name);

        static T Fill<T>(T component) where T : Component
        {
            Wiring.Fill(component);
            return component;
        }

        /// <summary>The component added to a prefab's object, its fields filled.</summary>
        static T On<T>(GameObject go) where T : Component => Fill(go.AddComponent<T>());

        /// <summary>A new child view of the prefab.</summary>
        static T View<T>(Transform parent, string name) where T : Component => Wiring.Create<T>(name, parent);

        /// <summary>A pool's item prefab: the blank object the wiring made for it, named, kept inactive as a template.</summary>
        static GameObject Template(SpawnPool pool, string name)
        {
            var item = pool.transform.Find("itemPrefab").gameObject;
            item.name = name;
            item.SetActive(false);
            return item;
        }

        /// <summary>A grid's cell prefab, inactive under the grid: its views child holding the cell's view, filled.</summary>
        static T Cell<T>(Component grid, GridParams parameters) where T : Component
        {
            var cell = new GameObject("cell", typeof(RectTransform));
            cell.SetActive(false);
            cell.transform.SetParent(grid.transform, false);
            var views = new GameObject("Views", typeof(RectTransform));
            views.transform.SetParent(cell.transform, false);
            parameters.Grid.CellPrefab = (RectTransform)cell.transform;
            return On<T>(views);
        }

        /// <summary>A new view of the prefab, styled by the component that the owner's rarity event calls (a listener saved with the prefab).</summary>
        static void Rarity<TView, T, TRarity>(Component owner, string name, string shown, string target, Func<T, UnityAction<TRarity>> call)
            where TView : Component where T : Component
        {
            var view = View<TView>(owner.transform, name);
            Lobby.Field<UnityEvent<TRarity>>(owner, shown).AddPersistentListener(call(Fill(view.gameObject.AddComponent<T>().Set(target, view))));
        }

        /// <summary>A rarity sprite config: a blank placeholder sprite per rarity, named after it.</summary>
        static void RaritySprites(Type config, Type rarity, string rarityField)
        {
            var entry = config.GetNestedTypes().Single();
            var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(entry));
            foreach (var value in Enum.GetValues(rarity))
            {
                var item = Activator.CreateInstance(entry);
                entry.GetField(rarityField).SetValue(item, value);
                entry.GetField("sprite").SetValue(item, Sprite.Create(rarity.Name + "_" + value));
                list.Add(item);
            }
            Wiring.Asset(config).Set("_spriteConfg", list);
        }

        /// <summary>Blank placeholder art on the named parts, so the screen shows whether each part is on.</summary>
        static void Art(Component owner, params string[] parts)
        {
            foreach (var part in parts)
            {
                var go = owner.transform.Find(part).gameObject;
                (go.GetComponent<Image>() ?? go.AddComponent<Image>()).sprite = Sprite.Create(part);
            }
        }
    }
}
