// Stand-in for the game's assemblies, which no registry serves.
using System;
using System.Collections.Generic;
using TaleWorlds.Core;
using TaleWorlds.Engine;
using TaleWorlds.ObjectSystem;

namespace TaleWorlds.ObjectSystem
{
    public class MBObjectBase
    {
        public string StringId;
    }
}

namespace TaleWorlds.Engine
{
    public class Scene;
}

namespace TaleWorlds.Core
{
    public class GameType;

    public class Game
    {
        public GameType GameType;
    }

    public interface IMission;

    public class ItemObject : MBObjectBase;

    public class WeaponComponentData
    {
        public bool IsRangedWeapon;
        public WeaponClass WeaponClass;
    }

    public enum WeaponClass
    {
        Crossbow,
        Musket
    }

    public enum EquipmentIndex
    {
        None = -1,
        Weapon0
    }
}

namespace TaleWorlds.CampaignSystem
{
    public class Campaign : GameType;

    public interface IDataStore;

    public abstract class CampaignBehaviorBase
    {
        public abstract void RegisterEvents();
        public abstract void SyncData(IDataStore dataStore);
    }

    public class CampaignGameStarter
    {
        public List<CampaignBehaviorBase> Behaviors = [];
        public void AddBehavior(CampaignBehaviorBase behavior) => this.Behaviors.Add(behavior);
    }

    public class MbEvent<T>
    {
        public Action<T> Listeners;
        /// <summary>
        /// Owner is ignored here; the game keeps it with the listener for clearing per owner.
        /// </summary>
        public void AddNonSerializedListener(object owner, Action<T> listener) => this.Listeners += listener;
    }

    public static class CampaignEvents
    {
        public static MbEvent<IMission> OnMissionStartedEvent = new();
    }
}

namespace TaleWorlds.MountAndBlade
{
    public class MBSubModuleBase
    {
        public virtual void OnCampaignStart(Game game, object starter)
        {
        }

        public virtual void OnGameLoaded(Game game, object initializer)
        {
        }
    }

    public class MissionLogic
    {
        public virtual void OnMissionTick(float dt)
        {
        }
    }

    public class Mission : IMission
    {
        public static Mission Current;
        public Scene Scene;
        public List<MissionLogic> MissionLogics = [];
        public void AddMissionBehavior(MissionLogic logic) => this.MissionLogics.Add(logic);
    }

    public struct MissionWeapon
    {
        public ItemObject Item;
        public WeaponComponentData CurrentUsageItem;
        public short ReloadPhase;
    }

    public class MissionEquipment
    {
        /// <summary>
        /// One slot only, so any index but Weapon0 throws; the game has each weapon slot.
        /// </summary>
        public MissionWeapon[] Weapons = new MissionWeapon[1];
        public MissionWeapon this[EquipmentIndex index] => this.Weapons[(int)index];
        public void SetReloadPhaseOfSlot(EquipmentIndex slot, short reloadPhase) => this.Weapons[(int)slot].ReloadPhase = reloadPhase;
    }

    public class Agent
    {
        public static Agent Main;
        public MissionEquipment Equipment = new();
        public EquipmentIndex WieldedIndex = EquipmentIndex.None;

        public enum HandIndex
        {
            MainHand
        }

        /// <summary>
        /// Hand is ignored here; the game tells main and off hand apart.
        /// </summary>
        public EquipmentIndex GetWieldedItemIndex(HandIndex hand) => this.WieldedIndex;
    }
}
