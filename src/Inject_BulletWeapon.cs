/*
 * After each ammo status update, an emptied clip on item 5001, 5002 or 5003 is reloaded.
 */
using HarmonyLib;

namespace Interference
{
    [HarmonyPatch(typeof(Gear.BulletWeapon), nameof(Gear.BulletWeapon.UpdateAmmoStatus))]
    static class Inject_BulletWeapon
    {
        static void Postfix(Gear.BulletWeapon __instance)
        {
            // 5001 reloads through the owner's inventory without checks, while 5002 and 5003 start
            // a reload sequence only when the inventory allows.
            if (__instance.m_clip == 0 && __instance.ItemDataBlock.persistentID == 5001u)
                __instance.Owner.Inventory.DoReload();
            else if (__instance.m_clip == 0 && __instance.ItemDataBlock.persistentID is 5002u or 5003u)
                if (__instance.m_inventory.CanReloadCurrent())
                    __instance.TryTriggerReloadSequence();
        }
    }
}
