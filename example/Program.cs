/*
 * Drives SubModule by hand: the first argument picks a loaded save or a new campaign, then the
 * mission-start event fires and each further argument becomes a wielded musket's item id, ticked
 * once with its reload phase printed.
 */
#:project ../src/MosinCrossbow.csproj
using MosinCrossbow;
using TaleWorlds.CampaignSystem;
using TaleWorlds.Core;
using TaleWorlds.Engine;
using TaleWorlds.MountAndBlade;

Game game = new() { GameType = new Campaign() };
CampaignGameStarter starter = new();
if (args[0] == "loaded")
    new SubModule().OnGameLoaded(game, starter);
else
    new SubModule().OnCampaignStart(game, starter);
starter.Behaviors.ForEach(behavior => behavior.RegisterEvents());
Mission.Current = new() { Scene = new Scene() };
// Invokes the delegate directly, so this throws if no behavior subscribed to the event.
CampaignEvents.OnMissionStartedEvent.Listeners(Mission.Current);
Mission.Current.MissionLogics.ForEach(logic => logic.OnMissionTick(0.1f));
Agent.Main = new() { WieldedIndex = EquipmentIndex.Weapon0 };
foreach (string id in args[1..])
{
    Agent.Main.Equipment.Weapons[0] = new() { Item = new() { StringId = id }, CurrentUsageItem = new() { IsRangedWeapon = true, WeaponClass = WeaponClass.Musket } };
    Mission.Current.MissionLogics.ForEach(logic => logic.OnMissionTick(0.1f));
    System.Console.WriteLine($"{id}: reload phase {Agent.Main.Equipment.Weapons[0].ReloadPhase}");
}
