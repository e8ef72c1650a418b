// A plain stand-in for the game and BepInEx: only what src/ names, and the state a host reads.
using System.Collections.Generic;
using GameData;
using LevelGeneration;

namespace BepInEx
{
    public class BepInPlugin : System.Attribute
    {
        /// <summary>
        /// The arguments are dropped here, while the BepInEx attribute keeps them as its GUID, Name
        /// and Version.
        /// </summary>
        public BepInPlugin(string GUID, string Name, string Version) { }
    }

    public abstract class BasePlugin
    {
        public abstract void Load();
    }
}

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public class Transform
    {
        /// <summary>
        /// This stub makes localPosition a plain field, while in Unity it is a property whose
        /// setter moves the object relative to its parent.
        /// </summary>
        public Vector3 localPosition;
    }
}

namespace GameData
{
    public class WardenObjectiveDataBlock
    {
        public string name;
    }

    public class ItemDataBlock
    {
        public uint persistentID;
    }
}

namespace LevelGeneration
{
    public enum LG_LayerType { MainLayer, SecondaryLayer }

    public class CourseNode
    {
        public LG_LayerType LayerType;
    }

    public class ItemCuller
    {
        public bool Rendering = true;

        public void EnableRendering(bool setEnabled) => Rendering = setEnabled;
    }

    public class LinkedItem
    {
        public ItemCuller m_itemCuller = new();
    }

    public enum eHSUActivatorStatus { Inactive, Exit_Done }

    public struct pHSUActivatorState
    {
        public eHSUActivatorStatus status;
    }

    public class LG_HSUActivator_Core
    {
        public CourseNode SpawnNode = new();
        public string m_publicName;
        public bool m_showItemComingOut;
        public UnityEngine.Transform m_itemComingOutAlign = new();
        public LinkedItem m_linkedItemGoingIn = new();

        public void Setup() { }

        public void OnStateChange(pHSUActivatorState newState) { }
    }

    public class LightCollection
    {
        public bool LightOn = true;

        public void SetMode(bool lightOn) => LightOn = lightOn;
    }

    public enum eReactorStatus { Inactive_Idle, Active_Idle }

    public struct pReactorState
    {
        public eReactorStatus status;
    }

    public class LG_WardenObjective_Reactor
    {
        public CourseNode SpawnNode = new();
        public LightCollection m_lightCollection = new();

        public void OnStateChange(pReactorState oldState, pReactorState newState, bool isRecall) { }
    }
}

namespace Gear
{
    public class PlayerInventory
    {
        public int AmmoLeft;
        public bool Reloaded;

        public void DoReload() => Reloaded = true;

        public bool CanReloadCurrent() => AmmoLeft > 0;
    }

    public class PlayerAgent
    {
        public PlayerInventory Inventory = new();
    }

    public class BulletWeapon
    {
        public int m_clip;
        public ItemDataBlock ItemDataBlock = new();
        public PlayerAgent Owner = new();
        public bool ReloadSequenceStarted;

        public PlayerInventory m_inventory => Owner.Inventory;

        public void TryTriggerReloadSequence() => ReloadSequenceStarted = true;

        public void UpdateAmmoStatus() { }
    }
}

public static class WardenObjectiveManager
{
    public static Dictionary<LG_LayerType, WardenObjectiveDataBlock> Objectives = new();

    public static WardenObjectiveDataBlock ActiveWardenObjective(LG_LayerType layer) => Objectives[layer];
}

public static class EnvironmentStateManager
{
    public static bool ExpeditionLightOn = true;

    public static void OnFactoryBuildDone() { }

    public static void AttemptSetExpeditionLightMode(bool lightOn) => ExpeditionLightOn = lightOn;
}
