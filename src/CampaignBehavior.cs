/*
 * Attaches a per-tick mission logic to each mission that has a scene and starts during a campaign.
 * That logic pins the player's wielded musket-class weapon with either of two item ids at reload
 * phase 2.
 */
using TaleWorlds.CampaignSystem;
using TaleWorlds.Core;
using TaleWorlds.MountAndBlade;
using TaleWorlds.ObjectSystem;
using TaleWorlds.Engine;

namespace MosinCrossbow
{
    internal class CampaignBehavior : CampaignBehaviorBase
    {
        public override void RegisterEvents()
        {
            // The listener is not serialized, so this registration must happen again each session.
            // SubModule does this by adding the behavior on both new and loaded games.
            CampaignEvents.OnMissionStartedEvent.AddNonSerializedListener(this, FindBattle);
        }

        public override void SyncData(IDataStore dataStore)
        {
        }

        public void FindBattle(IMission misson)
        {
            // Reads Mission.Current instead of the argument, and skips missions without a scene.
            if (Mission.Current.Scene != null)
            {
                Mission.Current.AddMissionBehavior(new CompaignMissionBehavior());
            }
        }
    }

    public class CompaignMissionBehavior : MissionLogic
    {
        public override void OnMissionTick(float dt)
        {
            base.OnMissionTick(dt);

            // With no player agent, such as before spawning, there is nothing to adjust this tick.
            if (Agent.Main == null)
            {
                return;
            }

            EquipmentIndex wieldIndex = Agent.Main.GetWieldedItemIndex(Agent.HandIndex.MainHand);
            if (wieldIndex != EquipmentIndex.None)
            {
                MissionWeapon weapon = Agent.Main.Equipment[wieldIndex];
                WeaponComponentData currentUsageItem = weapon.CurrentUsageItem;
                if (currentUsageItem != null && currentUsageItem.IsRangedWeapon && currentUsageItem.WeaponClass == WeaponClass.Musket)
                {
                    // Only these two item ids are affected.
                    if (weapon.Item.StringId == "mosin_nagant_m91_bm168" || weapon.Item.StringId == "mosin_nagant_m91_bm1682")
                    {
                        // This is set on every tick, so any other change to the slot's reload
                        // phase lasts at most one frame.
                        Agent.Main.Equipment.SetReloadPhaseOfSlot(wieldIndex, 2);
                    }
                }
            }
        }
    }
}
