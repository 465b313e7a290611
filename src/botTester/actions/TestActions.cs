/*
 * Holds the action name that RegisterTestUserAction sends as its "a" parameter.
 */
namespace botTester.actions
{
    public class TestActions
    {
        public const string RALLEDOR_REGISTER_ON_DISTRIB = "dm_rdist";
    }
}
