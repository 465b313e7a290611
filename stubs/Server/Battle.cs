// Stand-in for the game's server: ranked battles. Two players searching at once are paired; the
// server keeps each battle (round determinant, decks, hands, HP, played cards) and hands each side
// the events of protocol notes battle.md §5 on its next request, with the round rule of
// Battle.performRoundBattle: the higher stat of the round's determinant wins, the loser loses a HP.
using System;
using System.Collections.Generic;
using System.Globalization;
using com.galmetia.utils.serialization;
using game.actions;
using game.actions.battle;
using game.battle;
using game.battle.events.serverEvents;
using game.data;
using game.practice.battle;
using game.skill;

namespace Server
{
    public partial class GameServer
    {
        public const int ROOM_NOT_FOUND = 31;
        public const int BATTLE_ENDED = 32;

        private const int HP = 10;
        private const int HAND = 4;
        private const int MULLIGAN = 2;
        private const int TURN_MS = 42500;
        private const int CRITICAL_MS = 30000;
        private const int DISCARD_MS = 30000;

        private readonly List<Account> _searching = new List<Account>();
        private readonly Dictionary<Account, Side> _sides = new Dictionary<Account, Side>();
        private readonly Dictionary<int, Room> _rooms = new Dictionary<int, Room>();
        private int _lastRoomId;

        /// <summary>
        /// One player's part of a battle.
        /// </summary>
        public class Side
        {
            public Account Account;
            public Room Room;
            public Side Other;
            public readonly List<OwnedCard> Deck = new List<OwnedCard>();
            public readonly List<OwnedCard> Hand = new List<OwnedCard>();
            public readonly List<OwnedCard> Mulligan = new List<OwnedCard>();
            public int Hp = HP;
            public OwnedCard Played;
            public bool ShookHands;
            public int DiscardsOwed;
            public long DiscardDue;
            /// <summary>
            /// The events waiting for this side's next request: type, then the body.
            /// </summary>
            public Pack Events = new Pack();
            public int EventCount;

            public Pack Event(int type)
            {
                EventCount++;
                return Events.putInt(type);
            }

            public int CardsLeft
            {
                get { return Deck.Count + Hand.Count; }
            }
        }

        public class Room
        {
            public int Id;
            public Side A;
            public Side B;
            public int Determinant;
            public long RoundStart;
            /// <summary>
            /// The round's turn: round 1's holds the mulligan too, as the game adds it
            /// (MulliganController.show).
            /// </summary>
            public long Turn = TURN_MS + game.battle.mulligan.MulliganController.MULLIGAN_TIMEOUT + game.battle.mulligan.MulliganController.SHOW_RESULT_TIME;
            public bool Critical;
            public bool Ended;
        }

        private void RegisterBattleActions()
        {
            _actions[RENVARELActions.FIND_OPPONENT] = FindOpponent;
            _actions[RENVARELActions.CANCEL_FIND_OPPONENT] = CancelFindOpponent;
            _actions[RENVARELActions.HANDSHAKE] = Handshake;
            _actions[RENVARELActions.CHECK_BATTLE_STATUS] = CheckBattleStatus;
            _actions[RENVARELActions.PLAY_CARD] = PlayCard;
            _actions[RENVARELActions.MULLIGAN_DROP_CARDS] = MulliganDropCards;
            _actions[RENVARELActions.DROP_CARDS] = DiscardCard;
            _actions[RENVARELActions.CONCEDE] = Concede;
        }

        /// <summary>
        /// fo: searching; two players searching at once are paired into a new room.
        /// </summary>
        private Pack FindOpponent(Request request)
        {
            var account = request.Account;
            Side side;
            bool found = _sides.TryGetValue(account, out side) && !side.Room.Ended;
            if (!found)
            {
                var other = _searching.Find(a => a != account);
                if (other != null)
                {
                    _searching.Remove(other);
                    _searching.Remove(account);
                    NewRoom(account, other);
                    found = true;
                }
                else if (!_searching.Contains(account))
                {
                    _searching.Add(account);
                }
            }
            var reply = new Pack();
            reply.putBoolean(found);
            return reply;
        }

        private Pack CancelFindOpponent(Request request)
        {
            _searching.Remove(request.Account);
            return null;
        }

        private void NewRoom(Account a, Account b)
        {
            var room = new Room { Id = ++_lastRoomId, Determinant = _random.Next(3), RoundStart = Now };
            room.A = NewSide(a, room);
            room.B = NewSide(b, room);
            room.A.Other = room.B;
            room.B.Other = room.A;
            _rooms[room.Id] = room;
        }

        /// <summary>
        /// The side's deck is its account's deck, shuffled; the hand and the mulligan cards come
        /// off its top.
        /// </summary>
        private Side NewSide(Account account, Room room)
        {
            var side = new Side { Account = account, Room = room };
            foreach (var card in account.Deck)
                side.Deck.Insert(_random.Next(side.Deck.Count + 1), card);
            Draw(side, side.Hand, HAND);
            Draw(side, side.Mulligan, MULLIGAN);
            _sides[account] = side;
            return side;
        }

        private static void Draw(Side side, List<OwnedCard> into, int count)
        {
            for (int i = 0; i < count && side.Deck.Count > 0; i++)
            {
                into.Add(side.Deck[0]);
                side.Deck.RemoveAt(0);
            }
        }

        private static void WriteCards(Pack pack, List<OwnedCard> cards)
        {
            pack.putShort(cards.Count);
            foreach (var card in cards)
                pack.putInt(card.Type).putLong(card.Serial);
        }

        /// <summary>
        /// hs: the room once both players have shaken hands (2, waiting, before that; 1, back to
        /// the search, without a room).
        /// </summary>
        private Pack Handshake(Request request)
        {
            Side side;
            var reply = new Pack();
            if (!_sides.TryGetValue(request.Account, out side) || side.Room.Ended)
            {
                reply.putByte(1);
                return reply;
            }
            side.ShookHands = true;
            if (!side.Other.ShookHands)
            {
                reply.putByte(2);
                return reply;
            }
            reply.putByte(0).putInt(side.Room.Id).putUTF(side.Other.Account.Username).putInt(side.Room.Determinant).putInt(0);
            WriteCards(reply, side.Mulligan);
            WriteCards(reply, side.Hand);
            reply.putInt((int)(Now - side.Room.RoundStart));
            return reply;
        }

        /// <summary>
        /// The side of the request's room; an unknown room is 31, an ended one 32 with the events
        /// still waiting for the side.
        /// </summary>
        private Side SideOf(Request request)
        {
            Side side;
            Room room;
            if (!_rooms.TryGetValue(request.Int(BattleRequestParameters.ROOM_ID), out room) || !_sides.TryGetValue(request.Account, out side) || side.Room != room)
                throw new Failure(ROOM_NOT_FOUND);
            CheckTime(room);
            if (room.Ended)
                throw new Failure(BATTLE_ENDED, TakeEvents(side));
            return side;
        }

        /// <summary>
        /// The side's waiting events (int count, then each), which it has now been handed.
        /// </summary>
        private static Pack TakeEvents(Side side, Pack reply = null)
        {
            reply = reply ?? new Pack();
            reply.putInt(side.EventCount);
            reply.putPack(side.Events, 0, side.Events.getLength());
            side.Events = new Pack();
            side.EventCount = 0;
            return reply;
        }

        private Pack CheckBattleStatus(Request request)
        {
            return TakeEvents(SideOf(request));
        }

        /// <summary>
        /// The owned card a request names: "csn" (hex serial) or "ty" (a starter card's type).
        /// </summary>
        private static OwnedCard Named(List<OwnedCard> cards, string serial, string type)
        {
            return cards.Find(c => serial != ""
                ? c.Serial == long.Parse(serial, NumberStyles.HexNumber, CultureInfo.InvariantCulture)
                : c.Serial == 0 && c.Type == int.Parse(type, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// pc: the card goes to the table; the other side learns it (4); once both have played the
        /// round is resolved.
        /// </summary>
        private Pack PlayCard(Request request)
        {
            var side = SideOf(request);
            var card = Named(side.Hand, request[RENVARELRequestParameters.CARD_SN], request["ty"]);
            if (side.Room.Ended || side.Played != null || card == null)
                throw new Failure(BattleResponseCode.CARD_NOT_FOUND);
            side.Hand.Remove(card);
            side.Played = card;
            side.Other.Event(BattleEvents.OPPONENT_PLAYED_CARD);
            if (side.Other.Played != null)
                Resolve(side.Room);
            return TakeEvents(side);
        }

        /// <summary>
        /// mdc: the dropped mulligan cards go back into the deck, as many new ones come off it,
        /// and the mulligan cards join the hand.
        /// </summary>
        private Pack MulliganDropCards(Request request)
        {
            var side = SideOf(request);
            var parts = request[BattleRequestParameters.CARDS].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var replacements = new List<OwnedCard>();
            for (int i = 0; i + 1 < parts.Length; i += 2)
            {
                var dropped = side.Mulligan.Find(c => c.Type.ToString(CultureInfo.InvariantCulture) == parts[i] && c.Serial.ToString(CultureInfo.InvariantCulture) == parts[i + 1]);
                if (dropped == null)
                    continue;
                side.Mulligan.Remove(dropped);
                Draw(side, replacements, 1);
                side.Deck.Insert(_random.Next(side.Deck.Count + 1), dropped);
            }
            side.Hand.AddRange(side.Mulligan);
            side.Hand.AddRange(replacements);
            side.Mulligan.Clear();
            var reply = new Pack();
            WriteCards(reply, replacements);
            return TakeEvents(side, reply);
        }

        /// <summary>
        /// dc: the card a skill made this side discard.
        /// </summary>
        private Pack DiscardCard(Request request)
        {
            var side = SideOf(request);
            var card = Named(side.Hand, request[RENVARELRequestParameters.CARD_SN], request["ty"]);
            if (side.DiscardsOwed == 0 || card == null)
                throw new Failure(BattleResponseCode.CARD_NOT_FOUND);
            side.Hand.Remove(card);
            side.DiscardsOwed--;
            return TakeEvents(side);
        }

        /// <summary>
        /// cnc: the conceding side loses; the other is told its opponent surrendered (6).
        /// </summary>
        private Pack Concede(Request request)
        {
            var side = SideOf(request);
            side.Other.Event(BattleEvents.OPPONENT_SURRENDERED);
            End(side.Room, side.Other);
            return TakeEvents(side);
        }

        /// <summary>
        /// The turn lasts room.Turn, then the critical phase (11) CRITICAL_MS more; after that the
        /// battle ends (9), won by the side that played if only one did. A discard owed for
        /// DISCARD_MS is made by the server (8).
        /// </summary>
        private void CheckTime(Room room)
        {
            if (room.Ended)
                return;
            foreach (var side in new[] { room.A, room.B })
            {
                if (side.DiscardsOwed > 0 && Now > side.DiscardDue && side.Hand.Count > 0)
                {
                    var card = side.Hand[0];
                    side.Hand.RemoveAt(0);
                    side.DiscardsOwed--;
                    side.Event(BattleEvents.DISCARD_CARDS_TIME_OUT).putInt(card.Type).putLong(card.Serial);
                }
            }
            long elapsed = Now - room.RoundStart;
            if (!room.Critical && elapsed > room.Turn)
            {
                room.Critical = true;
                room.A.Event(BattleEvents.START_CRITICAL_TIMER).putInt((int)elapsed);
                room.B.Event(BattleEvents.START_CRITICAL_TIMER).putInt((int)elapsed);
            }
            else if (room.Critical && elapsed > room.Turn + CRITICAL_MS)
            {
                Side winner = room.A.Played != null && room.B.Played == null ? room.A
                    : room.B.Played != null && room.A.Played == null ? room.B : null;
                foreach (var side in new[] { room.A, room.B })
                {
                    var timeOut = side.Event(BattleEvents.CRITICAL_TIME_OUT).putBoolean(winner != null);
                    if (winner != null)
                        timeOut.putInt(winner.Account.Id);
                }
                End(room, winner);
            }
        }

        private static double Stat(OwnedCard card, int determinant)
        {
            var cop = RENVARELEngineCOP.instance;
            return ServerBattleReplication.stat(cop.getYoutubeChannelStats(cop.getCardInfo(card.Type).YoutuberId), determinant);
        }

        private static int Skill(OwnedCard card)
        {
            return RENVARELEngineCOP.instance.getCardInfo(card.Type).skill;
        }

        /// <summary>
        /// Both have played: each sees the other's card (5) and the round's end (2); the loser
        /// loses a HP and the played skills act as the skill classes make them act; then the
        /// battle ends, or the next round starts (3) and each side draws a card (1).
        /// </summary>
        private void Resolve(Room room)
        {
            Side a = room.A, b = room.B;
            foreach (var side in new[] { a, b })
            {
                side.Event(BattleEvents.SHOW_OPPONENT_CARD).putInt(side.Other.Played.Type).putLong(side.Other.Played.Serial).putByte(0);
                side.Event(BattleEvents.ROUND_END);
            }
            double statA = Stat(a.Played, room.Determinant), statB = Stat(b.Played, room.Determinant);
            Side winner = statA > statB ? a : statB > statA ? b : null;
            foreach (var side in new[] { a, b })
                ApplySkill(side, Skill(side.Played), Trigger.ON_PLAY_CARD);
            if (winner != null)
            {
                winner.Other.Hp--;
                ApplySkill(winner, Skill(winner.Played), Trigger.PLAYER_WIN_THIS_TURN);
                ApplySkill(winner.Other, Skill(winner.Other.Played), Trigger.PLAYER_LOSE_THIS_TURN);
                ShowEmotionVideos(winner);
            }
            foreach (var side in new[] { a, b })
                ApplySkill(side, Skill(side.Played), Trigger.ROUND_RESOLVE);
            a.Played = null;
            b.Played = null;

            if (a.Hp <= 0 || b.Hp <= 0 || a.CardsLeft == 0 || b.CardsLeft == 0)
            {
                Side battleWinner = a.Hp <= 0 && b.Hp <= 0 ? null
                    : a.Hp <= 0 ? b : b.Hp <= 0 ? a
                    : a.CardsLeft > 0 ? a : b.CardsLeft > 0 ? b
                    : a.Hp != b.Hp ? (a.Hp > b.Hp ? a : b) : null;
                End(room, battleWinner);
                return;
            }
            room.Determinant = _random.Next(3);
            room.RoundStart = Now;
            room.Turn = TURN_MS;
            room.Critical = false;
            foreach (var side in new[] { a, b })
            {
                side.Event(BattleEvents.ROUND_START).putInt(0).putInt(room.Determinant);
                DrawEvent(side);
            }
        }

        /// <summary>
        /// A draw into a full hand is dropped, as BattlePlayer.drawCard drops it.
        /// </summary>
        private static void DrawEvent(Side side)
        {
            if (side.Deck.Count == 0 || side.Hand.Count == BattlePlayerHand.MAX_CARDS_ON_HAND)
                return;
            var card = side.Deck[0];
            side.Deck.RemoveAt(0);
            side.Hand.Add(card);
            side.Event(BattleEvents.DRAW_CARD).putInt(card.Type).putLong(card.Serial);
        }

        /// <summary>
        /// The skill of the side's played card, when its trigger comes, by the game's own rule
        /// (ServerBattleReplication.applySkill): discards are owed by the side that must discard.
        /// </summary>
        private void ApplySkill(Side side, int skill, int trigger)
        {
            ServerBattleReplication.applySkill(skill, trigger, hp => side.Hp += hp, hp => side.Other.Hp += hp,
                () => DrawEvent(side), isOpponent => Owe(isOpponent ? side.Other : side));
        }

        /// <summary>
        /// A side with one card left discards it at once (as DiscardCardEffect does); with more,
        /// it owes a discard (dc), which the server makes itself after DISCARD_MS.
        /// </summary>
        private void Owe(Side side)
        {
            if (side.Hand.Count == 1)
            {
                side.Hand.Clear();
            }
            else if (side.Hand.Count > 1)
            {
                side.DiscardsOwed++;
                side.DiscardDue = Now + DISCARD_MS;
            }
        }

        /// <summary>
        /// After a won round each side sees its creator's reaction and the other's (14): the
        /// winner's win video and the loser's lose video.
        /// </summary>
        private void ShowEmotionVideos(Side winner)
        {
            int winVideo = EmotionVideo(winner.Played, "win"), loseVideo = EmotionVideo(winner.Other.Played, "lose");
            foreach (var side in new[] { winner, winner.Other })
            {
                int own = side == winner ? winVideo : loseVideo, other = side == winner ? loseVideo : winVideo;
                var e = side.Event(BattleEvents.SHOW_EMOTION_VIDEO).putBoolean(own > 0);
                if (own > 0)
                    e.putInt(own).putInt(1);
                e.putBoolean(other > 0);
                if (other > 0)
                    e.putInt(other).putInt(1);
            }
        }

        /// <summary>
        /// The catalogue's emotion video of the card's creator for the outcome (its file is named
        /// youtuber_NN_win / _lose); 0 when there is none.
        /// </summary>
        private static int EmotionVideo(OwnedCard card, string outcome)
        {
            string name = string.Format(CultureInfo.InvariantCulture, "youtuber_{0:00}_{1}.", RENVARELEngineCOP.instance.getCardInfo(card.Type).YoutuberId, outcome);
            foreach (var info in RENVARELEngineCOP.instance.emotionVideoInfos.Values)
                if (info.GetVideoTitle().StartsWith(name, StringComparison.Ordinal))
                    return info.type;
            return 0;
        }

        /// <summary>
        /// The stars a rank holds, as the end dialog shows them (EndBattleDialogStateView).
        /// </summary>
        private static int StarsOfRank(int rank)
        {
            return rank < 10 ? 5 : rank < 20 ? 4 : rank < 30 ? 3 : 2;
        }

        /// <summary>
        /// The battle is over: each side's rating changes (13: a star more for the winner, one
        /// less for the loser, a rank's stars make the next rank) and the winner gets a chest in a
        /// free slot (7).
        /// </summary>
        private void End(Room room, Side winner)
        {
            room.Ended = true;
            foreach (var side in new[] { room.A, room.B })
            {
                var account = side.Account;
                account.PvpBattles++;
                sbyte stars = account.Stars;
                short rank = account.Rank;
                if (side == winner)
                    account.Stars++;
                else if (winner != null && account.Stars > 0)
                    account.Stars--;
                if (account.Stars >= StarsOfRank(account.Rank) && account.Rank > 1)
                {
                    account.Rank--;
                    account.Stars = 0;
                }
                side.Event(BattleEvents.RATING_UPDATE).putByte(account.Stars - stars).putShort(account.Rank - rank).putInt(account.LegendRating);
            }
            if (winner == null)
                return;
            for (int slot = 0; slot < game.chest.ChestSet.MAX_CHESTS; slot++)
            {
                if (winner.Account.Chests.Exists(c => c.Slot == slot))
                    continue;
                var chest = new Chest { Slot = slot, Type = _random.Next(10) == 0 ? 0 : _random.Next(4) == 0 ? 2 : 1 };
                winner.Account.Chests.Add(chest);
                winner.Event(BattleEvents.NEW_CHEST).putByte(slot).putInt(chest.Type).putInt(int.MaxValue);
                break;
            }
        }
    }
}
