/*
 * Runs a batch of bot environments inside Unity and tallies their battle outcomes. Start allows a
 * single instance, keeps the object alive across scene loads, creates the shared KeysManager and
 * zeroed win, lose and draw counters, then builds the configured number of environments, each with
 * a RegisterLoginBattleScript. While any environments remain, each FixedUpdate ticks them all,
 * counts the outcomes of those that completed, removes those and logs the totals.
 */
using UnityEngine;
using System.Collections.Generic;
using botTester.battle;
using botTester.login;
using com.galmetia.app.client;
using botTester.scripts;

namespace botTester
{
    public class TMain : MonoBehaviour
    {
        public const int CLIENT_VERSION = 3230;

        #region singletone
        static TMain _instance = null;
        #endregion


        /// <summary>
        /// Number of parallel bots, settable in the Unity inspector; 20 unless overridden.
        /// </summary>
        [SerializeField]
        private int _environmentsCount = 20;

        private KeysManager _keysManager;
        private List<BotEnvironment> _environments;

        public enum BattleResult
        {
            WIN,
            LOSE,
            DRAW
        }
        /// <summary>
        /// Start adds all three keys with zero before any environment exists, which addBattleResult
        /// relies on since it indexes the dictionary directly.
        /// </summary>
        private Dictionary<BattleResult, int> battlesResults = new Dictionary<BattleResult, int>();

        public TMain()
        {
        }

        private void initScripts()
        {
            Application.targetFrameRate = 60;

            _environments = new List<BotEnvironment>(_environmentsCount);

            for(int i = 0; i < _environmentsCount; ++i)
            {
                BotScript script = new RegisterLoginBattleScript();
                _environments.Add(new BotEnvironment(script));
            }

			// all errors handled with _onFail callback
			// so don't need to trace it in debugger
			com.galmetia.app.common.App.instance().showErrors = false;
        }

        void FixedUpdate()
        {
            if(_environments.Count == 0)
            	return;

            foreach (BotEnvironment environment in _environments)
            {
                environment.tick();
            }

            // Results are counted before the removal below, so each completed environment is
            // tallied at most once, in the tick where it finished.
            addBattleResults();


            int deleted = _environments.RemoveAll(delegate (BotEnvironment e) { return e.isCompleted; });
            if(deleted > 0)
            {
                Debug.LogWarning("delted " + deleted + " environments, " + _environments.Count + " left");
                traceResults();
            }


            //все​ комнаты​ ​ закончили​ работу​ -​ пора​ печатать​ результат
            if (_environments.Count == 0)
            {
                // In the tick that removes the last environments, the totals are logged both here
                // and just above; after that the early return at the top skips the whole method.
                traceResults();
            }
        }

        private void addBattleResults()
        {
            foreach (BotEnvironment environment in _environments)
            {
                if (environment.isCompleted && environment.room != null)
                {
                    // Environments that failed before a room existed are not counted. A null
                    // Winner gives DRAW, a winner identical to the battle's Player gives WIN, and
                    // any other winner gives LOSE.
                    addBattleResult(environment.room.Battle.Winner == null ? BattleResult.DRAW :
                        environment.room.Battle.Winner == environment.room.Battle.Player ? BattleResult.WIN : BattleResult.LOSE);
                }
            }
        }

        // Use this for initialization
        void Start()
        {
            // A second TMain destroys itself and keeps the existing one.
            if (_instance != null)
            {
                Destroy(gameObject);
                Debug.LogError("Instance of TMain allready exists!");
                return;
            }

            _instance = this;
            // The Game in this scene logs in and loads the lobby or the tutorial, which would
            // unload the bots.
            DontDestroyOnLoad(gameObject);

            _keysManager = new KeysManager();
            battlesResults.Add(BattleResult.WIN, 0);
            battlesResults.Add(BattleResult.LOSE, 0);
            battlesResults.Add(BattleResult.DRAW, 0);

            initScripts();
        }

        #region singletone

        public static TMain instance()
        {
            // Only logs when Start has not run yet; the caller still gets null.
            if (_instance == null)
                Debug.LogError("Instance of TMain is not exist, add TMain to the scene!");
            return _instance;
        }

        #endregion

        public KeysManager getKeysManager()
        {
            return _keysManager;
        }


        private void addBattleResult(BattleResult result)
        {
            int value = battlesResults[result];
            value++;
            battlesResults[result] = value;
        }

        public void traceResults()
        {
            foreach (BattleResult res in battlesResults.Keys)
            {
                Debug.LogWarning(res.ToString() + "=" + battlesResults[res]);
            }
        }
    }
}
