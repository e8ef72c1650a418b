/*
 * When a reactor reaches Active_Idle and its layer's objective name carries [LightOffOnFinish],
 * both the environment light and the reactor's own lights are switched off.
 */
using Gear;
using GameData;
using HarmonyLib;
using LevelGeneration;
using System;
using UnityEngine;

namespace Interference
{
    /// <summary>
    /// The parameter types pick the three-argument OnStateChange overload to patch.
    /// </summary>
    [HarmonyPatch(typeof(LG_WardenObjective_Reactor), nameof(LG_WardenObjective_Reactor.OnStateChange), new Type[] { typeof(pReactorState), typeof(pReactorState), typeof(bool) })]
    static class Inject_Reactor
    {
        static void Postfix(pReactorState newState, LG_WardenObjective_Reactor __instance)
        {
            if (!EntryPoint.Enabled) return;

            // The objective checked is the one for the layer the reactor spawned in.
            if (newState.status == eReactorStatus.Active_Idle)
                if (WardenObjectiveManager.ActiveWardenObjective(__instance.SpawnNode.LayerType).name.Contains("[LightOffOnFinish]"))
                {
                    // Deactivate the environment light and the objective light:
                    EnvironmentStateManager.AttemptSetExpeditionLightMode(lightOn: false);
                    __instance.m_lightCollection.SetMode(lightOn: false);
                }
        }
    }
}
