/*
 * Serializable card back data: a determinant's visuals plus a back sprite and a color, stored per
 * DeterminantTypes key through the generic model and catalog base classes.
 */
namespace game.battle
{
    using core.common;
    using System;
    using UnityEngine;

    [Serializable]
    public class CardBackgroundInfo
    {
        public CardDeterminantInfo DeterminantInfo;
        public Sprite BackSprite;
        public Color32 BackColor;
    }


    [Serializable]
    public class CardBackgroundModel : ScriptableModelElementBase<DeterminantTypes, CardBackgroundInfo>
    {
    }


    public class CardBackgroundsCatalog : ScriptableListModelBase<CardBackgroundModel, DeterminantTypes, CardBackgroundInfo>
    {
    }
}
