/*
 * Turns a card ability id into its localized description. Id 0 means no ability and gives an empty
 * string, while 7 looks up "CardAbility/ABILITY_7".
 */
namespace game.battle.factory
{
    using I2.Loc;

    public static class CardInfoFactory
    {
        private const string ABILITY_KEY_FORMAT = "CardAbility/ABILITY_{0}";
        
        private const int EMPTY_ABILITY_ID = 0;
        
        public static string GetAbilityDescription(int abilityId)
        {
            if (abilityId == EMPTY_ABILITY_ID)
            {
                return string.Empty;
            }
            
            return LocalizationManager.GetTranslation(string.Format(ABILITY_KEY_FORMAT, abilityId));
        }
    }
}
