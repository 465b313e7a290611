/*
 * Groups the state of one match: the room id, the local player's and the opponent's BattlePlayer,
 * and the Battle, all as plain settable properties with no checks.
 */
namespace game.battle {
   public class Room {
      private int _id;
      public int id { get { return _id; } set { _id = value; } }
      
      private BattlePlayer _battlePlayer;
      public BattlePlayer battlePlayer { get { return _battlePlayer; } set { _battlePlayer = value; } }
      
      private BattlePlayer _battleOpponent;
      public BattlePlayer battleOpponent { get { return _battleOpponent; } set { _battleOpponent = value; } }
      
      private Battle _battle;
      public Battle Battle { get { return _battle; } set { _battle = value; } }
   }
}
