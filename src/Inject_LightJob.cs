/*
 * After the level factory build finishes, the expedition lights are switched off if the main
 * layer's active objective name carries the [NoLightOnStart] tag.
 */
using GameData;
using HarmonyLib;
using LevelGeneration;
using UnityEngine;

namespace Interference
{
    [HarmonyPatch(typeof(EnvironmentStateManager), nameof(EnvironmentStateManager.OnFactoryBuildDone))]
    static class Inject_LightJob
    {
        static void Postfix()
        {
            if (!EntryPoint.Enabled) return;

            if (WardenObjectiveManager.ActiveWardenObjective(LG_LayerType.MainLayer).name.Contains("[NoLightOnStart]"))
                EnvironmentStateManager.AttemptSetExpeditionLightMode(lightOn: false);
        }
    }
}
