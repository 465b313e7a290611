/*
 * Shows one paging dot by enabling exactly one object from _states, indexed by the private enum.
 * Element 0 is the inactive look and element 1 the active look, so the array needs at least two
 * entries.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace game.UI.lobby
{
    public class SliderPagingPointView : MonoBehaviour
    {
        [SerializeField]
        GameObject[] _states;

        /// <summary>
        /// The values double as array indexes, so they must match the order of _states.
        /// </summary>
        private enum SliderPagingPointStates
        {
            Unactive = 0,
            Active
        }

        public void SetActive()
        {
            HideAllStates();
            _states[(int)SliderPagingPointStates.Active].SetActive(true);
        }

        public void SetUnactive()
        {
            HideAllStates();
            _states[(int)SliderPagingPointStates.Unactive].SetActive(true);
        }

        void HideAllStates()
        {
            foreach(var state in _states)
            {
                state.SetActive(false);
            }
        }
    }
}
