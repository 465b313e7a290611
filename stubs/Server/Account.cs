// Stand-in for the game's server: one account and its player, as the server keeps them.
using System.Collections.Generic;
using com.galmetia.utils.serialization;
using game.data;

namespace Server
{
    public class OwnedCard
    {
        public int Type;
        public long Serial;
    }

    public class Chest
    {
        public int Slot;
        public int Type;
        /// <summary>
        /// When the chest is unlocked (ms since the server started); null while locked.
        /// </summary>
        public long? UnlockAt;
    }

    public class Account
    {
        public int Id;
        /// <summary>
        /// The last "-" part of every key the client sends for this account.
        /// </summary>
        public string Token;
        public string Username;
        public string Email = "";
        /// <summary>
        /// The password as the client sent it (never decrypted).
        /// </summary>
        public string Password = "";
        /// <summary>
        /// Whether the e-mail account has taken in a guest (dm_lnm).
        /// </summary>
        public bool MergedGuest;
        public bool TutorialFinished;
        public int Coins = 100;
        public int Packs = 1;
        public int PvpBattles;
        public string DynamicLink = "";
        public sbyte Stars;
        public short Rank = 30;
        public int LegendRating;
        public readonly List<OwnedCard> Cards = new List<OwnedCard>();
        public readonly List<Chest> Chests = new List<Chest>();
        public readonly SortedDictionary<int, int> Fragments = new SortedDictionary<int, int>();
        /// <summary>
        /// The deck: card type and serial (0 for a starter card).
        /// </summary>
        public readonly List<OwnedCard> Deck = new List<OwnedCard>();

        /// <summary>
        /// A new player: the starter cards (which the client adds itself, serial 0) as the deck,
        /// and a common chest waiting to be unlocked.
        /// </summary>
        public Account(int id, string token)
        {
            Id = id;
            Token = token;
            Username = "Guest" + id;
            foreach (var type in RENVARELEngineCOP.instance.starterCardInfos)
                Deck.Add(new OwnedCard { Type = type, Serial = 0 });
            Chests.Add(new Chest { Slot = 0, Type = 1 });
        }

        /// <summary>
        /// The key record: user key, realm (the player id, so the client's key stays the same
        /// after it rebuilds it from the id), d-user 0.
        /// </summary>
        public void WriteKey(Pack pack)
        {
            pack.putUTF(Token).putInt(Id).putInt(0);
        }

        /// <summary>
        /// The player record of lpac, in the order RENVARELPlayer.deserialize reads it.
        /// </summary>
        public void WritePlayer(Pack pack, long now)
        {
            pack.putUTF(Username).putInt(Id);
            // User stats: payments, revenue, three countries, sessions, time in game.
            pack.putInt(0).putFloat(0).putUTF("").putUTF("").putUTF("").putInt(0).putInt(0).putInt(0);
            // Platform ids: game center (two ints), six service ids, d-user, Ralledor id (the
            // e-mail of an e-mail account, empty for a guest).
            pack.putInt(0).putInt(0);
            for (int i = 0; i < 6; i++)
                pack.putUTF("");
            pack.putInt(0).putUTF(Email);
            pack.putBoolean(TutorialFinished);
            pack.putShort(Chests.Count);
            foreach (var chest in Chests)
            {
                int msToUnlock = chest.UnlockAt == null ? int.MaxValue : (int)System.Math.Max(0, chest.UnlockAt.Value - now);
                pack.putByte(chest.Slot).putInt(chest.Type).putInt(msToUnlock);
            }
            pack.putShort(Fragments.Count);
            foreach (var fragment in Fragments)
                pack.putInt(fragment.Key).putInt(fragment.Value);
            pack.putInt(Coins).putInt(Packs).putInt(PvpBattles).putUTF(DynamicLink);
            pack.putByte(Stars).putShort(Rank).putInt(LegendRating);
            pack.putShort(Cards.Count);
            foreach (var card in Cards)
                pack.putInt(card.Type).putLong(card.Serial);
            pack.putShort(1);
            pack.putInt(1).putShort(Deck.Count);
            foreach (var card in Deck)
                pack.putInt(card.Type).putLong(card.Serial);
            // Channel stats version 0: the catalogue's own stats.
            pack.putInt(0);
        }
    }
}
