/*
 * Fills the singleton RENVARELEngineCOP from one Pack by running section readers in a fixed order,
 * because the Pack is read sequentially and each section starts where the previous one ended. Most
 * sections are a short count followed by that many records, each deserialized and added to a
 * collection on the engine by its type or youtuber id. Five sections are plain lists of int card
 * types assigned to deck lists, and unlock price elements are also passed to unlockChestPrice
 * through put.
 */
using com.galmetia.loader;
using com.galmetia.utils.serialization;

namespace game.data
{
    public class RENVARELEngineCOPParser : DataParser
    {
        private RENVARELEngineCOP _cop;

        override public void parse( Pack pack )
        {
            // The engine is fetched once at the start so every helper below writes into the same
            // instance.
            _cop = RENVARELEngineCOP.instance;
            
            parseYoutuberInfo( pack );
            parseYoutubeChannelStats( pack );  
            parseCardInfo( pack );
            // The five card-type lists come from consecutive sections in exactly this order, so
            // swapping two assignments would give each list another list's data.
            _cop.starterCardInfos = parseCardInfoTypes( pack );
            _cop.defaultDeckCardInfos = parseCardInfoTypes( pack );
            _cop.debugDeckCardInfos = parseCardInfoTypes( pack );
            _cop.tutorialDeckInfos = parseCardInfoTypes( pack );
            _cop.tutorialBotDeckInfos = parseCardInfoTypes( pack );
            parseUnlockPriceElements( pack );
            parseCardsPacksInfo( pack );
            parseCoinsPacksInfo( pack );
            // mergeFragmentsInfo is deserialized in place and must already exist on the engine, or
            // this line throws NullReferenceException.
            _cop.mergeFragmentsInfo.deserialize( pack );
            parseChestInfo( pack );
            parseEmotionVideoInfos( pack );
        }
  
        private void parseCardInfo( Pack pack )
        {
            // The count comes from getShort; a count of zero or less leaves the loop empty and
            // adds nothing.
            int n = pack.getShort();
            for ( int i = 0; i < n; ++i )
            {
                var cardInfo = new CardInfo();
                cardInfo.deserialize( pack );
                _cop.cardInfos.Add( cardInfo.type, cardInfo );
            }
        }

        private void parseYoutuberInfo( Pack pack )
        {
            int n = pack.getShort();
            for ( int i = 0; i < n; ++i )
            {
                var info = new YoutuberInfo();
                info.deserialize( pack );
                // Keyed by YoutuberId rather than type, since YoutuberInfo does not read the
                // inherited type from the stream.
                _cop.youtuberInfos.Add( info.YoutuberId, info );
            }
        }

        private void parseYoutubeChannelStats( Pack pack )
        {
            int n = pack.getShort();
            for ( int i = 0; i < n; ++i )
            {
                var info = new YoutubeChannelStats();
                info.deserialize( pack );
                _cop.youtubeChannelStats.Add( info.YoutuberId, info );
            }
        }

        private void parseEmotionVideoInfos( Pack pack )
        {
            int n = pack.getShort();
            for ( int i = 0; i < n; ++i )
            {
                var info = new EmotionVideoInfo();
                info.deserialize( pack );
                _cop.emotionVideoInfos.Add( info.type, info );
            }
        }

        private System.Collections.Generic.List<int> parseCardInfoTypes( Pack pack )
        {
            int n = pack.getShort();
            // The list is given capacity n up front; a negative count would make the List
            // constructor throw ArgumentOutOfRangeException.
            var cardTypes = new System.Collections.Generic.List<int>( n );
            for ( int i = 0; i < n; ++i )
            {
                int cardType = pack.getInt();
                cardTypes.Add( cardType );
            }
            return cardTypes;
        }

        private void parseChestInfo( Pack pack )
        {
            int n = pack.getShort();
            for (int i = 0; i < n; ++i )
            {
                var chestInfo = new ChestInfo();
                chestInfo.deserialize( pack );
                _cop.chestInfos.Add(chestInfo.type, chestInfo);
            }
        }

        private void parseUnlockPriceElements( Pack pack )
        {
            int n = pack.getShort();
            for ( int i = 0; i < n; ++i )
            {
                var unlockElementPriceInfo = new UnlockPriceElementInfo();
                unlockElementPriceInfo.deserialize( pack );

                _cop.unlockPriceElementInfos.Add( unlockElementPriceInfo );
                // Each element is kept in the list and also handed to unlockChestPrice.put, with
                // Time first and Price second.
                _cop.unlockChestPrice.put( unlockElementPriceInfo.Time, unlockElementPriceInfo.Price );
            }
        }

        private void parseCardsPacksInfo( Pack pack )
        {
            int n = pack.getShort();
            for ( int i = 0; i < n; ++i )
            {
                var cardsPacksInfo = new CardsPacksInfo();
                cardsPacksInfo.deserialyze( pack );
                // These pack records are read through deserialyze and keyed by the result of the
                // type() method.
                _cop.cardsPacksInfos.Add( cardsPacksInfo.type(), cardsPacksInfo );
            }
        }

        private void parseCoinsPacksInfo( Pack pack )
        {
            int n = pack.getShort();
            for ( int i = 0; i < n; ++i )
            {
                var coinsPacksInfo = new CoinsPacksInfo();
                coinsPacksInfo.deserialyze( pack );
                _cop.coinsPacksInfos.Add( coinsPacksInfo.type(), coinsPacksInfo );
            }
        }
    }
}
