/*
 * Sets the attached GridLayoutGroup's fixed row or column count from the option for the current
 * layout, and copies both counts into public fields.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace game.UI.UIComponents
{
    [Serializable]
    public class UITableComponentOption : UIComponentOption
    {
        public int Cols;
        public int Rows;
    }

    [RequireComponent(typeof(GridLayoutGroup))]
    public class UITableComponent : UIComponent<UITableComponentOption>
    {
        public int Rows;

        public int Cols;

        private GridLayoutGroup _gridLayout;

        protected override void Awake()
        {
            // The grid must be fetched before base.Awake, because base.Awake calls
            // UpdateGameObject, which uses it.
            _gridLayout = GetComponent<GridLayoutGroup>();
            base.Awake();
        }

        protected override void UpdateGameObject(UITableComponentOption option)
        {
            Rows = option.Rows;
            Cols = option.Cols;
            // The smaller dimension is the one fixed: 2 rows and 5 columns give FixedRowCount 2,
            // and equal counts fall to FixedColumnCount.
            if (option.Rows < option.Cols)
            {
                _gridLayout.constraint = GridLayoutGroup.Constraint.FixedRowCount;
                _gridLayout.constraintCount = option.Rows;
            }
            else
            {
                _gridLayout.constraint = GridLayoutGroup.Constraint.FixedColumnCount;
                _gridLayout.constraintCount = option.Cols;
            }
        }
    }
}
