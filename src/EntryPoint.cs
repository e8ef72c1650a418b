/*
 * Plug-in entry: Load applies every Harmony patch in this assembly, then marks the plug-in as
 * enabled.
 */
using BepInEx;
using HarmonyLib;

namespace Interference
{
    [BepInPlugin("Interference", "Interference", "1.0.0")]
    public class EntryPoint : BasePlugin
    {
        public static bool Enabled { get; private set; }

        public override void Load()
        {
            new Harmony("Interference").PatchAll();
            Enabled = true;
        }
    }
}
