/*
 * A deck entry pairing an int card type with a long serial number, read in that order. CardDeck
 * reuses one instance per load and reads both values after each deserialize.
 */
using com.galmetia.utils.serialization;
using game.card;
using UnityEngine;

namespace game.deck
{
    public class CardDeckEntry{

        private int _cardType;
        private long _serialNumber;

        public void deserialize(Pack pack)
        {
            _cardType = pack.getInt();
            _serialNumber = pack.getLong();
        }

        public int cardType{
            get{ return _cardType; }
            set{ _cardType = value;}
        }

        public long serialNumber{
            get{ return _serialNumber; }
            set{ _serialNumber = value;}
        }
    }
}
