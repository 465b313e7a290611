// Stand-in for the game's server: e-mail accounts (the password is kept as the client sends it,
// encrypted, and compared as received).
using com.galmetia.utils.serialization;
using game.actions;

namespace Server
{
    public partial class GameServer
    {
        public const int BAD_CREDENTIALS = 102;
        public const int INVALID_EMAIL_FORMAT = 109;
        public const int EMAIL_ALREADY_EXISTS = 111;
        public const int ACCOUNT_ALREADY_MERGED = 112;

        /// <summary>
        /// The ResponsePackType of a reply that carries the key of a registered user.
        /// </summary>
        private const int USER_REGISTERED = 2;

        private void RegisterLoginActions()
        {
            _actions[RENVARELActions.RALLEDOR_LOGIN] = EmailLogin;
            _actions[RENVARELActions.RALLEDOR_REGISTER] = EmailRegister;
            _actions[RENVARELActions.RALLEDOR_REGISTER_N_LINK] = EmailRegisterAndLink;
            _actions[RENVARELActions.RALLEDOR_LOGIN_N_MERGE] = EmailLoginAndMerge;
        }

        private Account ByEmail(string email)
        {
            foreach (var account in _accounts.Values)
                if (account.Email == email)
                    return account;
            return null;
        }

        /// <summary>
        /// The account of the e-mail, if the password is the one it was registered with.
        /// </summary>
        private Account CheckCredentials(Request request)
        {
            var account = ByEmail(request["dm_em"]);
            if (account == null || account.Password != request["dm_pw"])
                throw new Failure(BAD_CREDENTIALS);
            return account;
        }

        /// <summary>
        /// The e-mail of a new account: it must look like one and be free.
        /// </summary>
        private string NewEmail(Request request)
        {
            string email = request["dm_em"];
            if (email.IndexOf('@') < 1)
                throw new Failure(INVALID_EMAIL_FORMAT);
            if (ByEmail(email) != null)
                throw new Failure(EMAIL_ALREADY_EXISTS);
            return email;
        }

        private static Pack KeyReply(Account account)
        {
            var reply = new Pack();
            account.WriteKey(reply);
            return reply;
        }

        private Pack EmailLogin(Request request)
        {
            var reply = new Pack();
            reply.putInt(USER_REGISTERED);
            CheckCredentials(request).WriteKey(reply);
            return reply;
        }

        private Pack EmailRegister(Request request)
        {
            string email = NewEmail(request);
            var account = NewAccount(null);
            account.Email = email;
            account.Password = request["dm_pw"];
            return KeyReply(account);
        }

        /// <summary>
        /// dm_rnl: the guest of the key becomes the e-mail account.
        /// </summary>
        private Pack EmailRegisterAndLink(Request request)
        {
            string email = NewEmail(request);
            request.Account.Email = email;
            request.Account.Password = request["dm_pw"];
            return KeyReply(request.Account);
        }

        /// <summary>
        /// dm_lnm: the e-mail account takes the guest of the key, once.
        /// </summary>
        private Pack EmailLoginAndMerge(Request request)
        {
            var account = CheckCredentials(request);
            if (account.MergedGuest)
                throw new Failure(ACCOUNT_ALREADY_MERGED);
            account.MergedGuest = true;
            return KeyReply(account);
        }
    }
}
