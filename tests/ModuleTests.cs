/*
 * xUnit tests driving SubModule through the stubs: new campaigns and loaded saves must add one
 * behavior, and only for a Campaign game or a CampaignGameStarter, while Play fires the
 * mission-start event and ticks to read slot 0's reload phase. xUnit creates an instance per test,
 * so starter starts empty each time.
 */
using MosinCrossbow;
using TaleWorlds.CampaignSystem;
using TaleWorlds.Core;
using TaleWorlds.Engine;
using TaleWorlds.MountAndBlade;
using Xunit;

public class ModuleTests
{
    private CampaignGameStarter starter = new();

    [Fact]
    public void NewCampaign()
    {
        new SubModule().OnCampaignStart(new Game { GameType = new GameType() }, this.starter);
        new SubModule().OnCampaignStart(new Game { GameType = new Campaign() }, this.starter);
        Assert.Single(this.starter.Behaviors);
    }

    [Fact]
    public void LoadedSave()
    {
        // A plain object as initializer must add nothing, so only the second call counts.
        new SubModule().OnGameLoaded(new Game(), new object());
        new SubModule().OnGameLoaded(new Game(), this.starter);
        Assert.Single(this.starter.Behaviors);
    }

    [Theory]
    [InlineData(true, 2)]
    [InlineData(false, 0)]
    public void MissionStart(bool scene, short phase)
    {
        Assert.Equal(phase, this.Play(scene, "mosin_nagant_m91_bm168", WeaponClass.Musket));
    }

    [Theory]
    [InlineData("mosin_nagant_m91_bm1682", WeaponClass.Musket, 2)]
    [InlineData("other_musket", WeaponClass.Musket, 0)]
    [InlineData("mosin_nagant_m91_bm168", WeaponClass.Crossbow, 0)]
    public void MissionTick(string id, WeaponClass weaponClass, short phase)
    {
        Assert.Equal(phase, this.Play(true, id, weaponClass));
    }

    private short Play(bool scene, string id, WeaponClass weaponClass)
    {
        new SubModule().OnCampaignStart(new Game { GameType = new Campaign() }, this.starter);
        this.starter.Behaviors[0].RegisterEvents();
        Mission.Current = new() { Scene = scene ? new Scene() : null };
        CampaignEvents.OnMissionStartedEvent.Listeners(Mission.Current);
        Agent agent = new() { WieldedIndex = EquipmentIndex.Weapon0 };
        agent.Equipment.Weapons[0] = new() { Item = new() { StringId = id }, CurrentUsageItem = new() { IsRangedWeapon = true, WeaponClass = weaponClass } };
        // Ticks first with no main agent, then with one wielding nothing (WieldedIndex None),
        // before the armed agent, so the logic must not fail on either.
        foreach (Agent main in new[] { null, new Agent(), agent })
        {
            Agent.Main = main;
            Mission.Current.MissionLogics.ForEach(logic => logic.OnMissionTick(0.1f));
        }
        return agent.Equipment.Weapons[0].ReloadPhase;
    }
}
