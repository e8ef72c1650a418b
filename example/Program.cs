// The host's part: loads the plug-in and plays a level.
using GameData;
using Gear;
using Interference;
using LevelGeneration;
using System;

// Loads the plug-in so its Harmony patches apply, then drives one level by hand. It sets the
// main-layer objective from the first argument, runs the factory build, sets up and finishes an
// activator, activates a reactor and updates a weapon whose ID is the second argument. After each
// step it prints the state the patches can touch.
new EntryPoint().Load();
WardenObjectiveManager.Objectives[LG_LayerType.MainLayer] = new WardenObjectiveDataBlock { name = args[0] };

EnvironmentStateManager.OnFactoryBuildDone();
Console.WriteLine($"built: light {EnvironmentStateManager.ExpeditionLightOn}");

var activator = new LG_HSUActivator_Core { m_publicName = "ADB_1" };
activator.Setup();
Console.WriteLine($"activator: {activator.m_publicName}, hidden {activator.m_showItemComingOut}, align y {activator.m_itemComingOutAlign.localPosition.y}");
activator.OnStateChange(new pHSUActivatorState { status = eHSUActivatorStatus.Exit_Done });
Console.WriteLine($"item renders {activator.m_linkedItemGoingIn.m_itemCuller.Rendering}");

var reactor = new LG_WardenObjective_Reactor();
reactor.OnStateChange(default, new pReactorState { status = eReactorStatus.Active_Idle }, false);
Console.WriteLine($"reactor: light {EnvironmentStateManager.ExpeditionLightOn}, reactor lights {reactor.m_lightCollection.LightOn}");

// m_clip is left at 0, so the weapon starts with an empty clip and 100 ammo in reserve.
var weapon = new BulletWeapon { ItemDataBlock = { persistentID = uint.Parse(args[1]) } };
weapon.Owner.Inventory.AmmoLeft = 100;
weapon.UpdateAmmoStatus();
Console.WriteLine($"clip 0: reloaded {weapon.Owner.Inventory.Reloaded}, sequence {weapon.ReloadSequenceStarted}");
