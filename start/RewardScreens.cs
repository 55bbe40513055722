// The start's part of what the reward screens' prefabs would hold (DESIGN.md, Wiring): the leaderboard
// lists with the pinned own row, the trophy road's list, and the reward screen with a card per reward
// kind and the box's animator, whose clips call the box's animation events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using StandIn;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using BrunoMikoski.AnimationSequencer;

namespace Start
{
    public static class RewardScreens
    {
        public static void Register()
        {
            Wiring.RegisterPrefab("LeaderboardScreenPrefab", BuildLeaderboard);
            Wiring.RegisterPrefab("RankingRewardScreenPrefab", BuildRankingReward);
            Wiring.RegisterPrefab(nameof(OpenRewardScreen), BuildOpenReward);
        }

        /// <summary>The leaderboard screen: the trophy board and the heroes board, five rows in view each.</summary>
        static GameObject BuildLeaderboard(Transform parent)
        {
            var screen = Wiring.Create<LeaderboardScreen>("LeaderboardScreenPrefab", parent);
            Board(Wiring.Create<TrophyLeaderboardListAdapter>("TrophyLeaderboard", screen.transform), "Trophies");
            Board(Wiring.Create<MinionLeaderboardListAdapter>("MinionLeaderboard", screen.transform), "Heroes");
            return screen.gameObject;
        }

        /// <summary>A board: its title, the list under its view group, the own row under its group, a "no data" label, and the row prefab.</summary>
        static void Board(LeaderboardListAdapterBase<CommonLeaderboardItemView> board, string title)
        {
            Label("txtTitle", title, board.transform).SetAsFirstSibling();
            board.ItemsInView = 5;
            var list = board.Parameters;
            Host.Nest(board.gameObject, ("_mineItemLeaderboardView", "_mineItemLeaderboardCanvasGroup"), ("Viewport", "_itemViewCanvasGroup"));
            Row(board.transform.Find("_mineItemLeaderboardCanvasGroup").Find("_mineItemLeaderboardView").gameObject);
            Label("txtNoData", "No data", board.transform.Find("_noDataCanvasGroup"));
            list.ItemPrefab = (RectTransform)Row(Wiring.Create<CommonLeaderboardItemView>("Row", board.transform).gameObject).transform;
            list.ItemPrefab.gameObject.SetActive(false);
        }

        /// <summary>A leaderboard row: the top-rank sticker and the normal rank each under its group.</summary>
        static GameObject Row(GameObject row) =>
            Host.Nest(row, ("_txtTopRank", "_canvasGroupTopRank"), ("_imgStickerTopRank", "_canvasGroupTopRank"), ("_txtNormalRank", "_canvasGroupNormalRank"));

        /// <summary>The trophy road: the milestone list, five in view, with its scroll buttons under their groups.</summary>
        static GameObject BuildRankingReward(Transform parent)
        {
            var screen = Wiring.Create<RankingRewardScreen>("RankingRewardScreenPrefab", parent);
            var road = Wiring.Create<RankingRewardItemListAdapter>("TrophyRoad", screen.transform);
            road.ItemsInView = 5;
            var list = road.Parameters;
            Host.Nest(road.gameObject, ("_btnScrollToCurrentTrophyLeft", "_canvasGroupBtnScrollToCurrentTrophyLeft"),
                ("_btnScrollToCurrentTrophyRight", "_canvasGroupBtnScrollToCurrentTrophyRight"));
            var milestone = Wiring.Create<RankingRewardItemView>("Milestone", road.transform);
            Host.Nest(milestone.gameObject, ("_txtCurTrophyCount", "_canvasGroupCurTrophy"), ("_imgRank", "_canvasRank"), ("_txtRank", "_canvasRank"),
                ("_txtRewardAmount", "_canvasGroupRewardAmount"), ("_imgItemTypeIcon", "_canvasGroupItemTypeIcon"),
                ("_rectCanClaimReward", "_canvasGroupCanClaimReward"), ("_imgRewardBG", "_canvasGroupReward"), ("_rectRewardBG", "_canvasGroupReward"),
                ("_imgMinionReward", "_canvasGroupReward"), ("_imgRewardAtStaticCenterBig", "_canvasGroupReward"),
                ("_imgRewardAtStaticCenterMid", "_canvasGroupReward"), ("_imgRewardAtNativeCenter", "_canvasGroupReward"),
                ("_canvasGroupItemTypeIcon", "_canvasGroupReward"), ("_txtRewardName", "_canvasGroupReward"), ("_canvasGroupRewardAmount", "_canvasGroupReward"),
                ("_btnClaimReward", "_canvasGroupReward"), ("_canvasGroupCanClaimReward", "_canvasGroupReward"), ("_canvasGroupClaimedReward", "_canvasGroupReward"));
            Label("txtClaimed", "Claimed", milestone.transform.Find("_canvasGroupReward").Find("_canvasGroupClaimedReward"));
            milestone.gameObject.SetActive(false);
            list.ItemPrefab = (RectTransform)milestone.transform;
            return screen.gameObject;
        }

        /// <summary>
        /// The reward screen on OpenBox_Container: a card per reward kind under the items group, each
        /// card's views under its content group; the box card shows the other kinds in turn.
        /// </summary>
        static GameObject BuildOpenReward(Transform parent)
        {
            var screen = Wiring.Create<OpenRewardScreen>(nameof(OpenRewardScreen), parent);
            Host.Nest(screen.gameObject, ("txtItemRemaining", "canvasItemRemaining"));
            var items = screen.transform.Find("_itemsCanvasContainer");
            var cards = new List<ItemOpenRewardTypeConfig>
            {
                Config(InventoryItemType.MINION_ITEM, Rarity<HeroRarityGraphicColorSelector>(Card<MinionOpenRewardItem>("HeroCard", items), "_listHeroRarityGraphic")),
                Config(InventoryItemType.CURRENCY, Card<CurrencyOpenRewardItem>("CurrencyCard", items)),
                Config(InventoryItemType.COSMETIC_ADD_IN, WithSequence(Rarity<CosmeticRarityGraphicColor>(Card<CosmeticAddinsOpenRewardItem>("CosmeticCard", items), "_listCosmeticGraphicColor"))),
                Config(InventoryItemType.COSMETIC_PROFILE, WithSequence(Rarity<CosmeticRarityGraphicColor>(Card<CosmeticProfileOpenRewardItem>("ProfileCosmeticCard", items), "_listCosmeticGraphicColor"))),
            };
            var box = Card<NormalBoxOpenRewardItem>("BoxCard", items);
            box.Set("_listItemOpenRewardTypeConfig", cards);
            Host.Nest(box.gameObject, ("_txtItemRemaining", "_canvasItemRemaining"));
            BoxAnimator(box.GetComponentInChildren<BoxAnimationController>(true));
            screen.Set("_listItemOpenRewardTypeConfig", cards.Append(Config(InventoryItemType.BOX, box)).ToList());
            return Host.WithPreview(screen.gameObject);
        }

        /// <summary>A reward card, hidden, with every view under its content group, so the group hides the card.</summary>
        static T Card<T>(string name, Transform parent) where T : OpenRewardItemBase
        {
            var card = Wiring.Create<T>(name, parent);
            var content = card.transform.Find("_mainCanvasGroupContent");
            foreach (var child in card.transform.Cast<Transform>().Where(c => c != content).ToList()) child.SetParent(content, false);
            card.DisableUI();
            return card;
        }

        /// <summary>The card's frame, in the colour of the reward's rarity (one of the card's list of coloured parts).</summary>
        static OpenRewardItemBase Rarity<T>(OpenRewardItemBase card, string list) where T : Component
        {
            var frame = Wiring.Create<Image>("imgRarityFrame", card.transform.Find("_mainCanvasGroupContent"));
            var colour = frame.gameObject.AddComponent<T>().Set("_graphicTarget", frame);
            Wiring.Fill(colour);
            Lobby.Field<IList>(card, list).Add(colour);
            return card;
        }

        /// <summary>A cosmetic card plays one sequence whatever the rarity.</summary>
        static T WithSequence<T>(T card) where T : OpenRewardItemBase
        {
            var sequence = Wiring.Create<AnimationSequencerController>("_animation", card.transform.Find("_mainCanvasGroupContent"));
            var configs = Enum.GetValues(typeof(CosmeticRarity)).Cast<CosmeticRarity>()
                .Select(r => new CosmeticAnimationControllerConfig { cosmeticRarity = r, animationController = sequence }).ToList();
            return card.Set("_listAnimationConfig", configs);
        }

        static ItemOpenRewardTypeConfig Config(InventoryItemType kind, OpenRewardItemBase card) =>
            new ItemOpenRewardTypeConfig { itemType = kind, openRewardItem = card };

        /// <summary>The box's animator on the box's own object: the drop clip ends in DoneDropBox, the open clip explodes the box, then ends.</summary>
        static void BoxAnimator(BoxAnimationController box)
        {
            var drop = Clip("Anim_OpenBox_Drop", ("DoneDropBox", 1f));
            var open = Clip("open", ("PlayBoxExplodeSound", 0.5f), ("OnDoneOpenBoxAnimation", 1f));
            var animator = box.gameObject.AddComponent<Animator>();
            animator.runtimeAnimatorController = new RuntimeAnimatorController { name = "OpenBox", animationClips = new[] { drop, open } };
            box.Set("_openBoxAnimator", animator);
        }

        static AnimationClip Clip(string name, params (string function, float time)[] events) => new AnimationClip
        {
            name = name,
            length = events.Max(e => e.time),
            events = events.Select(e => new AnimationEvent { functionName = e.function, time = e.time }).ToArray(),
        };

        static Transform Label(string name, string text, Transform parent)
        {
            var label = Wiring.Create<TextMeshProUGUI>(name, parent);
            label.text = text;
            return label.transform;
        }
    }
}
