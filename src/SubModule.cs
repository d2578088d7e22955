/*
 * Adds CampaignBehavior to the campaign starter both when a new campaign starts and when a saved
 * game loads. The behavior keeps no saved data, so it has to be added again each time.
 */
using TaleWorlds.CampaignSystem;
using TaleWorlds.Core;
using TaleWorlds.Engine;
using TaleWorlds.MountAndBlade;
using TaleWorlds.ObjectSystem;

namespace MosinCrossbow
{
    public class SubModule : MBSubModuleBase
    {
        private void AddBehaviors(CampaignGameStarter gameInitializer)
        {
            gameInitializer.AddBehavior(new CampaignBehavior());
        }

        public override void OnCampaignStart(Game game, object starterObject)
        {
            // Game types other than Campaign get no behavior.
            if (!(game.GameType is Campaign))
                return;
            this.AddBehaviors(starterObject as CampaignGameStarter);
        }

        public override void OnGameLoaded(Game game, object initializerObject)
        {
            // The as-cast gives null for any other initializer type, and that case is skipped.
            CampaignGameStarter gameInitializer = initializerObject as CampaignGameStarter;
            if (gameInitializer == null)
                return;
            this.AddBehaviors(gameInitializer);
        }
    }
}
