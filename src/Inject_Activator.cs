using GameData;
using HarmonyLib;
using LevelGeneration;
using UnityEngine;

namespace Interference
{
    /// <summary>
    /// Both patches key on the same "[Activator_Teleporter]" tag in the objective of the
    /// activator's layer.
    /// </summary>
    [HarmonyPatch(typeof(LG_HSUActivator_Core))]
    static class Inject_Activator
    {
        [HarmonyPatch(nameof(LG_HSUActivator_Core.Setup)), HarmonyPrefix]
        static void Pre_Setup(LG_HSUActivator_Core __instance)
        {
            if (!EntryPoint.Enabled) return;

            if (WardenObjectiveManager.ActiveWardenObjective(__instance.SpawnNode.LayerType).name.Contains("[Activator_Teleporter]"))
            {
                // Throw a delivery, these are all complete already but we now set the name to "HSU", so that we end up
                // with a `LG_WardenObjectiveItem` of `WardenObjectiveType == Type_1`.
                // We then put the ADB through the alarm device so that we get the ward description "Locate and retrieve an HSU" and
                // the glowing green ADB at the location specified.
                //
                // Odd behaviour:
                // - If the quantity in e.g. [Activator_Teleporter1:1/0] is 0 or 1, then we get the delivery room "sample room" but an empty
                //   pedestal.
                // - If the quantity is <0 or ≥2, then an unnamed item is spawned and we get the "In the name of science" delivery room.
                //
                // So don't use quantity = 0 or 1 in the WardenObjective name.
                __instance.m_publicName = "HSU" + __instance.m_publicName[3..];

                // Conveniently put it out of site underground.
                __instance.m_showItemComingOut = true; // This is to make it hidden at the start.
                // Lifting the align point 5000 units keeps the item that comes out far out of
                // sight.
                __instance.m_itemComingOutAlign.localPosition += new Vector3(0f, 5000f, 0f);
            }
        }


        [HarmonyPatch(nameof(LG_HSUActivator_Core.OnStateChange)), HarmonyPostfix]
        static void Post_StatusChanged(pHSUActivatorState newState, LG_HSUActivator_Core __instance)
        {
            if (!EntryPoint.Enabled) return;

            // Only Exit_Done matters; every other state change leaves rendering untouched.
            if (newState.status != eHSUActivatorStatus.Exit_Done) return;

            if (WardenObjectiveManager.ActiveWardenObjective(__instance.SpawnNode.LayerType).name.Contains("[Activator_Teleporter]"))
            {
                // Remove the highlight effect from the ADB we swapped in around the hack.
                __instance.m_linkedItemGoingIn.m_itemCuller.EnableRendering(setEnabled: false);
            }
        }
    }
}
