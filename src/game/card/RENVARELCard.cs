/*
 * Concrete card that, beyond the base type data, caches the youtuber info and channel stats for
 * the youtuber id in its CardInfo. Two cards are equal when both serial number and type match. The
 * constructor path and the Pack path both run updateWithType before updateYoutuberInfo, because
 * the lookups read Info, which updateWithType sets.
 */
using System;
using game.card;
using game.controllers.cardController;
using com.galmetia.loader;
using com.galmetia.utils.serialization;
using game.data;

namespace game.card
{
	public class RENVARELCard : Card , IEquatable<RENVARELCard>
	{
		private YoutuberInfo _youtuberInfo;
		protected YoutubeChannelStats _youtubeChannelStats;
		
		private sbyte _determinantBonus;

		public YoutuberInfo YoutuberInfo {
			get{ return _youtuberInfo; }
		}

		public YoutubeChannelStats YoutubeChannelStats {
			get{ return _youtubeChannelStats; }
		}

        public sbyte determinantBonus
        {
            get { return _determinantBonus; }
            set { _determinantBonus = value; }
        }

		public RENVARELCard() { }

		public RENVARELCard(int type, long serialNumber)
		{
			updateWithType(type);
			updateYoutuberInfo(type);
			SerialNumber = serialNumber;
		}

        public override void deserialize(Pack pack) {
			base.deserialize(pack);
			updateYoutuberInfo(Type);

        }
		
		/// <summary>
		/// The value parameter is not read. The youtuber id comes from Info, which must already be
		/// set or Info.YoutuberId throws.
		/// </summary>
		private void updateYoutuberInfo(int value)
		{
			RENVARELEngineCOP cop = RENVARELEngineCOP.instance;
			_youtuberInfo = cop.getYoutuberInfo(Info.YoutuberId);
			_youtubeChannelStats = cop.getYoutubeChannelStats(Info.YoutuberId);
		}

		#region IEquatable implementation

		bool IEquatable<RENVARELCard>.Equals(RENVARELCard other)
		{
			return other.SerialNumber == SerialNumber && other.Type == Type;
		}

		#endregion

		#region implemented abstract members of Object

		/// <summary>
		/// A null argument returns false, the same reference returns true, and any non-RENVARELCard
		/// returns false.
		/// </summary>
		public override bool Equals(object obj)
		{
			if(obj == null) { return false; }
			if(ReferenceEquals(this, obj)){ return true; }

			if(obj is RENVARELCard)
			{
				RENVARELCard other = (RENVARELCard)obj;
				return other.SerialNumber == SerialNumber && other.Type == Type;
			}

			return false;
		}

		#endregion
	}

}
