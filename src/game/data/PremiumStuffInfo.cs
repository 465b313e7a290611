/*
 * Adds an int amount to IAPInfo, read from the Pack right after the base fields. reward is an
 * empty virtual hook that subclasses can override to act on a player.
 */
using com.galmetia.utils.serialization;
using game.player;


namespace game.data
{
    using app.platform.billing;

    public class PremiumStuffInfo : IAPInfo
    {
        protected  int       _amount;

        override public void deserialyze( Pack pack )
        {
            base.deserialyze( pack );
            _amount = pack.getInt();
        }

        public int Amount { get { return _amount; } set {_amount = value;} }

        virtual public void reward( RENVARELPlayer player ){}
    }
}
