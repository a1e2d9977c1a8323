/*
 * Event data naming the article whose claim row changed and how it changed.
 */
using System;

namespace InternetOrder {

    public class ClaimChangedEventArgs : EventArgs {
        public int               Article;
        public ClaimChangedType  Type;
        public ClaimChangedEventArgs(int _article, ClaimChangedType _type)    {
            Article = _article;
            Type    = _type;
        }
    }

    /// <summary>
    /// Tells handlers which of the three row changes happened.
    /// </summary>
    public enum ClaimChangedType {
        ClaimItemAdd,
        ClaimItemDelete,
        ClaimItemChange
    }
}
