using System.IO;
using System.Linq;
using Cysharp.Threading.Tasks;
using GameFeatures.Common.MinionData;
using MidaTra.Runtime.Features.HomeMenu;
using MidaTra.Runtime.Features.Minion;
using StandIn;
using Kind = StandInServer.Kind;
using ServerState = StandInServer.ServerState;
using Start;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityScreenNavigator.Runtime.Core.Screen;
using Xunit;

namespace Game.Tests
{
    /// <summary>The heroes and cosmetics screens from the home screen, their 3D previews and the cosmetics the previews wear.</summary>
    public class HeroesTests : GameTest
    {
        /// <summary>
        /// Boots with the server and alice signed in, and fails the test unless the home menu is
        /// reached within 30.
        /// </summary>
        public HeroesTests() : base(true, "alice") => Assert.True(Player.RunUntil(AtHome, 30));

        static ScreenContainer Main => ScreenContainer.Find("Main_Container");

        /// <summary>
        /// Looked up by name in the server state on each use, so it reflects whatever the client's
        /// requests changed.
        /// </summary>
        StandInServer.Player Alice => Server.State.FindByName("alice");

        /// <summary>
        /// The client's enhancer currency item; an evolve test compares its value with the server's
        /// currency 1.
        /// </summary>
        static CurrencyItemDataAsset Enhancer => Wiring.Asset<InventoryDataAsset>().GetCurrencyItemDataAsset(CurrencyType.Enhancer);

        /// <summary>
        /// Runs each command in order and discards its output, so a later command acts on the
        /// screen the earlier one left.
        /// </summary>
        void Run(params string[] commands)
        {
            foreach (var command in commands) Session.Execute(command, TextWriter.Null);
        }

        /// <summary>
        /// The total quantity over every cosmetic entry with that id, and zero when none match.
        /// </summary>
        static int Owned(int cosmeticId) =>
            Wiring.Asset<CosmeticDataAsset>().QueryCosmeticItemWithFilter(c => c.CosmeticId == cosmeticId).Sum(c => c.GetQuantity());

        /// <summary>
        /// The current model of the first preview found under the screen.
        /// </summary>
        static GameObject Model(Component screen) => screen.GetComponentInChildren<MinionUIInstantiator>().CurrentMinion;

        [Fact]
        public void SelectingAHeroTellsTheServerMakesItThePlayersHeroAndClosesTheScreen()
        {
            // The heroes screen opens on Pip's first skin, whose model sits under the
            // ModelsSpawnerController instance. A 200-pixel drag on the rotate viewer turns the
            // spawner's content.
            Run("click home_menu/minionsButton");
            var screen = Assert.IsType<MinionScreen>(Main.Current);
            Assert.Equal("Hero_menu_Pip_skin01(Clone)", Model(screen).name);
            var content = Model(screen).GetComponentInParent<ModelSpawner>().content;
            Assert.True(content.IsChildOf(ModelsSpawnerController.Instance.transform));
            var facing = content.rotation;
            Run("drag character_selector/minionRotateViewer 200 0");
            Assert.NotEqual(facing, content.rotation);

            // The Epic toggle and its button pick Juno, replacing Pip's name and model. Select
            // then makes m103 the hero on both server and client, and the screen closes to home,
            // whose preview shows Juno.
            Run("toggle character_selector/Epic", "click character_selector/button");
            Assert.Equal("Juno", Ui.Find("character_selector/txtHeroName").GetComponent<TMP_Text>().text);
            Assert.Equal("Hero_menu_Juno_skin01(Clone)", Model(screen).name);
            Run("click character_selector/selectButton");

            Assert.Equal("m103", Alice.selectedMinion);
            Assert.Equal("m103", Wiring.Asset<PlayerDataAsset>().GetSelectedMinionId());
            var home = Assert.IsType<HomeMenuScreen>(Main.Current);
            Assert.Equal("Hero_menu_Juno_skin01(Clone)", Model(home).name);
        }

        [Fact]
        public void EvolvingSpendsTheCosmeticAndTheCostAndRaisesTheLevelOnTheServerAndHere()
        {
            // Evolve opens the equip screen on Twirl. The preview wears that cosmetic's prop and
            // fx, as children named by cosmetic id.
            Run("click home_menu/minionsButton", "click character_selector/btnEvolve");
            var equip = Assert.IsType<EquipCosmeticScreen>(Main.Current);
            Assert.Equal("Twirl", Ui.Find("equip_cosmetic/txtCosmeticName").GetComponent<TMP_Text>().text);
            var worn = equip.GetComponentInChildren<MinionUIInstantiator>().MenuHomeSkinControl.GetComponentsInChildren<Transform>().Select(t => t.name).ToList();
            Assert.Contains("cosmetic/12000001/prop(Clone)", worn);
            Assert.Contains("cosmetic/10000003/fx(Clone)", worn);

            // After evolve and confirm, the server's m101 is level 4 using dance 12000001,
            // currency 1 is at 470 and that cosmetic is at zero. The client matches all of these
            // and returns to the heroes screen at "LEVEL 4".
            Run("click equip_cosmetic/btnEvolve", "click equip_cosmetic/btnConfirm");
            var m101 = Alice.minions.Single(m => m.id == "m101");
            Assert.Equal((4, 12000001), (m101.level, m101.cosmeticUsing.DanceID));
            Assert.Equal(470, ServerState.Amount(Alice, Kind.Currency, 1));
            Assert.Equal(0, ServerState.Amount(Alice, Kind.CosmeticAddIn, 12000001));
            Assert.Equal(470f, Enhancer.GetValue());
            Assert.Equal(0, Owned(12000001));
            Assert.Equal(4, Wiring.Asset<MinionDataAsset>().GetMinionDataById("m101").Level);
            Assert.Equal(12000001, Wiring.Asset<PlayerDataAsset>().DanceCosmeticIdUsing);
            Assert.IsType<MinionScreen>(Main.Current);
            Assert.Equal("LEVEL 4", Ui.Find("character_selector/txtHeroLevel").GetComponent<TMP_Text>().text);
        }

        [Fact]
        public void AShownPreviewEndsWithTheModelAskedForEvenWhenAskedAgainWhileItLoads()
        {
            Run("click home_menu/minionsButton");
            var preview = Main.Current.GetComponentInChildren<MinionUIInstantiator>();
            // Asks for hero 4 twice, the second time one frame later while the first is still
            // pending. Both finish within 5. The first returns Juno's model and the second
            // resolves to the preview's current model, so the repeat leaves one model.
            var shown = preview.ShowMinion(4);
            Player.Frame();
            var again = preview.ShowMinion(4);
            Assert.Equal(UniTaskStatus.Pending, shown.Status);
            Assert.True(Player.RunUntil(() => shown.Status != UniTaskStatus.Pending && again.Status != UniTaskStatus.Pending, 5));
            Assert.Equal("Hero_menu_Juno_skin01(Clone)", shown.GetAwaiter().GetResult().name);
            Assert.Same(preview.CurrentMinion, again.GetAwaiter().GetResult().gameObject);

            // Another hero asked for while Rook loads, then Rook again: the preview ends on Rook.
            preview.ShowMinion(6);
            Player.Frame();
            // Hero 1 is asked for while Rook (6) loads, then 6 again. The preview must end on
            // Rook, not on the in-between request.
            var other = preview.ShowMinion(1);
            var back = preview.ShowMinion(6);
            Assert.True(Player.RunUntil(() => other.Status != UniTaskStatus.Pending && back.Status != UniTaskStatus.Pending, 5));
            Assert.Equal("Hero_menu_Rook_skin01(Clone)", preview.CurrentMinion.name);
        }

        [Fact]
        public void APreviewWearsOnlyTheGlowOfTheLastHeroPickedEvenWhenPickedWhileAGlowLoads()
        {
            Run("click home_menu/minionsButton");
            var preview = Main.Current.GetComponentInChildren<MinionUIInstantiator>();
            // Juno, whose glow is not loaded yet, then at once Neon Pip, who wears none.
            Ui.Find("character_selector/cell_2/button").GetComponent<Button>().onClick.Invoke();
            Ui.Find("character_selector/cell_1/button").GetComponent<Button>().onClick.Invoke();
            // After two, the preview shows Pip's second skin with no fx from cosmetic 10000001, so
            // Juno's late glow is not attached to Neon Pip.
            Player.Wait(2);
            Assert.Equal("Hero_menu_Pip_skin02(Clone)", preview.CurrentMinion.name);
            Assert.DoesNotContain("cosmetic/10000001/fx(Clone)", preview.MenuHomeSkinControl.GetComponentsInChildren<Transform>().Select(t => t.name));
        }

        [Fact]
        public void TheDetailOfAHeroInAnotherUniformShowsItsSkinAndTheNameOfThatUniform()
        {
            // Cell 1 then info opens the detail screen, showing Neon Pip's skin name and the
            // uniform's name key as written.
            Run("click home_menu/minionsButton", "click character_selector/cell_1/button", "click character_selector/btnMinionInfo");
            Assert.IsType<MinionDetailScreen>(Main.Current);
            Assert.Equal("Neon Pip", Ui.Find("character_detail/txtSkinName").GetComponent<TMP_Text>().text);
            Assert.Equal("hero_uniform_name_1", Ui.Find("character_detail/txtUniformName").GetComponent<TMP_Text>().text);
        }

        /// <summary>
        /// The panel of the evolve button and the hero tile's can-evolve mark, for a hero below, at and
        /// above a slot's level, at the max level, and short of the cost.
        /// </summary>
        [Fact]
        public void EvolveIsOfferedOnlyAtASlotsLevelBelowTheMaxWithEnoughCoin()
        {
            Run("click home_menu/minionsButton");
            var screen = Main.Current;
            var control = screen.GetComponentInChildren<EvolveMinionButtonControl>();
            var tile = screen.GetComponentInChildren<MinionItemView>();
            // Hero gives m101 from the asset with its level set. Panel sets up the control and
            // returns the one active panel of the five; Assert.Single fails if none or several are
            // active. Mark repaints the tile and reads its can-evolve image.
            MinionDataModel Hero(int level)
            {
                var hero = Wiring.Asset<MinionDataAsset>().GetMinionDataById("m101");
                hero.Level = level;
                return hero;
            }
            string Panel(int level, CosmeticAddInType slot)
            {
                control.SetUp(Hero(level), slot);
                return Assert.Single(new[] { "goEvolve", "goMaximumLevel", "goNotEnoughCoin", "goCannotChange", "goNotEnoughLevel" },
                    p => control.transform.Find(p).gameObject.activeSelf);
            }
            bool Mark(int level)
            {
                tile.Repaint(Hero(level), false);
                return tile.transform.Find("imgCanEvolve").GetComponent<Image>().enabled;
            }

            // Level 2 on the dance slot lacks level and names level 3 as required. Level 3 offers
            // evolve and marks the tile. Level 4 on the dance slot cannot change. Level 6 on the
            // fly slot is at max, with no mark.
            Assert.Equal("goNotEnoughLevel", Panel(2, CosmeticAddInType.DanceCosmetic));
            Assert.Equal("Require Thenion Level 3 to equip", control.transform.Find("goNotEnoughLevel/txtRequiredLvl").GetComponent<TMP_Text>().text);
            Assert.Equal("goEvolve", Panel(3, CosmeticAddInType.DanceCosmetic));
            Assert.True(Mark(3));
            Assert.Equal("goCannotChange", Panel(4, CosmeticAddInType.DanceCosmetic));
            Assert.Equal("goMaximumLevel", Panel(6, CosmeticAddInType.FlyCosmetic));
            Assert.False(Mark(6));
            // Spending 480 enhancer leaves too little, so level 3 now shows not-enough-coin and
            // the tile loses its mark.
            Assert.True(Enhancer.TryChangeValue(-480));
            Assert.Equal("goNotEnoughCoin", Panel(3, CosmeticAddInType.DanceCosmetic));
            Assert.False(Mark(3));
        }

        [Fact]
        public void ASlotWithNoCosmeticOwnedSaysSoAndHidesTheEvolve()
        {
            // Taking away one 13000001 before opening Juno's equip screen shows the empty message
            // naming that type's key. The evolve control, searched for even when inactive, is not
            // shown.
            Wiring.Asset<CosmeticDataAsset>().ChangeQuantityCosmeticItem(13000001, -1);
            Run("click home_menu/minionsButton", "toggle character_selector/Epic", "click character_selector/button", "click character_selector/btnEvolve");
            Assert.IsType<EquipCosmeticScreen>(Main.Current);
            Assert.Equal("You don't have any <color=#0033FF>Cosmetic_type_name_13</color>.", Ui.Find("equip_cosmetic/txtEmpty").GetComponent<TMP_Text>().text);
            Assert.False(Ui.Shows(Main.Current.GetComponentInChildren<EvolveMinionButtonControl>(true).gameObject));
        }
    }
}
