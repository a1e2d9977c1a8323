/*
 * Event data and handler delegate for complaint row changes, carrying the affected СтрокаПретензии
 * and the kind of change.
 */
using System;
using InternetOrder.ru.lannovan_omsk.server1c;
namespace InternetOrder {

    public class ComplaintChangedEventArgs : EventArgs {
        public ComplaintChangedType ComplaintType;
        public СтрокаПретензии        ComplaintItem;
        public ComplaintChangedEventArgs(СтрокаПретензии _item, ComplaintChangedType _type)    {
            ComplaintType = _type;
            ComplaintItem = _item;
        }
    }
    public delegate void ComplaintChangedEventHandler(object sender, ComplaintChangedEventArgs e);

    public enum ComplaintChangedType {
        Add,
        Delete,
        Change,
        /// <summary>
        /// Unlike the claim change kinds, complaint changes can also report an added comment.
        /// </summary>
        AddComment
    }
}
