/*
 * xUnit checks of the plug-in's patches against the stub game: each test rebuilds a level through
 * Play, or builds a bare weapon, and asserts the state the patches should leave. Tags in the
 * main-layer objective name select the behaviour. [Activator_Teleporter] renames, shows and moves
 * the activator and stops its item rendering, [NoLightOnStart] turns the expedition light off
 * after the build, and [LightOffOnFinish] turns both light sets off once the reactor is
 * Active_Idle. The weapon cases pin down when an empty clip leads to a direct reload, a reload
 * sequence or neither.
 */
using GameData;
using Gear;
using LevelGeneration;
using Xunit;

namespace Interference.Tests
{
    // One class, as the level state is static; the plug-in loads once.
    public class PatchTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so loading in the static constructor patches
        /// only once for the whole class.
        /// </summary>
        static PatchTests() => new EntryPoint().Load();

        /// <summary>
        /// Play resets the static objectives and expedition light that an earlier test may have
        /// changed, then builds one activator and one reactor on the given layer. With done false,
        /// both get their enum's first value (Inactive, Inactive_Idle) in place of the final state.
        /// </summary>
        static (LG_HSUActivator_Core, LG_WardenObjective_Reactor) Play(string main, LG_LayerType layer = LG_LayerType.MainLayer, bool done = true)
        {
            WardenObjectiveManager.Objectives[LG_LayerType.MainLayer] = new WardenObjectiveDataBlock { name = main };
            // The secondary objective carries none of the tags, so objects spawned on that layer
            // should see no change even when the main name is tagged.
            WardenObjectiveManager.Objectives[LG_LayerType.SecondaryLayer] = new WardenObjectiveDataBlock { name = "" };
            EnvironmentStateManager.ExpeditionLightOn = true;
            EnvironmentStateManager.OnFactoryBuildDone();
            var activator = new LG_HSUActivator_Core { m_publicName = "ADB_12", SpawnNode = { LayerType = layer } };
            activator.Setup();
            activator.OnStateChange(new pHSUActivatorState { status = done ? eHSUActivatorStatus.Exit_Done : default });
            var reactor = new LG_WardenObjective_Reactor { SpawnNode = { LayerType = layer } };
            reactor.OnStateChange(default, new pReactorState { status = done ? eReactorStatus.Active_Idle : default }, false);
            return (activator, reactor);
        }

        [Fact]
        public void TeleporterActivatorIsSetUpHidden()
        {
            var activator = Play("[Activator_Teleporter]").Item1;
            Assert.Equal("HSU_12", activator.m_publicName);
            Assert.True(activator.m_showItemComingOut);
            Assert.Equal(5000f, activator.m_itemComingOutAlign.localPosition.y);
        }

        [Fact]
        public void TeleporterItemStopsRenderingWhenDone() => Assert.False(Play("[Activator_Teleporter]").Item1.m_linkedItemGoingIn.m_itemCuller.Rendering);

        [Fact]
        public void LightIsOffAfterTheFactoryBuild()
        {
            Play("[NoLightOnStart]");
            Assert.False(EnvironmentStateManager.ExpeditionLightOn);
        }

        [Fact]
        public void LightsAreOffWhenTheReactorFinishes()
        {
            Assert.False(Play("[LightOffOnFinish]").Item2.m_lightCollection.LightOn);
            Assert.False(EnvironmentStateManager.ExpeditionLightOn);
        }

        // The tag counts on the object's own layer, in the final state.
        [Theory]
        [InlineData("plain", LG_LayerType.MainLayer, true, "ADB_12")]
        [InlineData("[Activator_Teleporter][LightOffOnFinish]", LG_LayerType.SecondaryLayer, true, "ADB_12")]
        [InlineData("[Activator_Teleporter][LightOffOnFinish]", LG_LayerType.MainLayer, false, "HSU_12")]
        public void NothingElseChangesWithoutTheTag(string main, LG_LayerType layer, bool done, string name)
        {
            var (activator, reactor) = Play(main, layer, done);
            // In the third row the rename to HSU_12 still happens without the final state, because
            // it comes at Setup, while rendering and lights stay untouched.
            Assert.Equal(name, activator.m_publicName);
            Assert.True(activator.m_linkedItemGoingIn.m_itemCuller.Rendering);
            Assert.True(reactor.m_lightCollection.LightOn);
            Assert.True(EnvironmentStateManager.ExpeditionLightOn);
        }

        /// <summary>
        /// Rows read ID, clip, ammo left, then the expectations. ID 5001 with an empty clip reloads
        /// at once even with no ammo, and 5002 starts the reload sequence only when ammo is left. A
        /// loaded clip, or ID 5004, leaves both flags false.
        /// </summary>
        [Theory]
        [InlineData(5001u, 0, 0, true, false)]
        [InlineData(5002u, 0, 30, false, true)]
        [InlineData(5001u, 1, 30, false, false)]
        [InlineData(5002u, 1, 30, false, false)]
        [InlineData(5004u, 0, 30, false, false)]
        [InlineData(5002u, 0, 0, false, false)]
        public void WeaponsReloadAtAnEmptyClip(uint id, int clip, int ammoLeft, bool reloaded, bool sequenceStarted)
        {
            var weapon = new BulletWeapon { m_clip = clip, ItemDataBlock = { persistentID = id } };
            weapon.Owner.Inventory.AmmoLeft = ammoLeft;
            weapon.UpdateAmmoStatus();
            Assert.Equal(reloaded, weapon.Owner.Inventory.Reloaded);
            Assert.Equal(sequenceStarted, weapon.ReloadSequenceStarted);
        }
    }
}
