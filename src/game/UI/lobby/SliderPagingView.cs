/*
 * Shows a row of paging dots in which SetPoint turns every dot inactive and then highlights the
 * one at the given index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace game.UI.lobby
{
    public class SliderPagingView : MonoBehaviour
    {
        [SerializeField]
        SliderPagingPointView _pointPrefab;

        [SerializeField]
        List<SliderPagingPointView> _points;

        [SerializeField]
        bool _isAuto;

        public void SetPoint( int pointId )
        {
            ClearPoint();
            // An index equal to or above the count leaves every dot inactive; for example, with 3
            // points SetPoint(3) highlights none.
            if (pointId < _points.Count)
            {
                _points[pointId].SetActive();
            }
        }

        void ClearPoint()
        {
            foreach(var point in _points)
            {
                point.SetUnactive();
            }
        }
    }
}
