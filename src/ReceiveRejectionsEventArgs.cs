/*
 * Carries the list of rejections delivered with the ReceiveRejectionsCompleted event and exposes
 * it read-only through Rejections.
 */
namespace InternetOrder
{
    #region

    using System.Collections.Generic;

    #endregion

    /// <summary>
    /// Представляет аргументы события ReceiveRejectionsCompleted
    /// </summary>
    public class ReceiveRejectionsEventArgs
    {
        #region Fields

        private IList<ArchiveClaim> _listRejection;

        #endregion

        #region Public Properties

        public IList<ArchiveClaim> Rejections
        {
            get
            {
                return _listRejection;
            }
        }

        #endregion

        /// <summary>
        /// конструктор
        /// </summary>
        /// <param name="listRejection">отказы</param>
        public ReceiveRejectionsEventArgs(IList<ArchiveClaim> listRejection)
        {
            if (listRejection == null)
            {
                // A null list is refused here, so Rejections is never null. The list is stored as
                // given, so later changes by the sender remain visible.
                throw new System.NullReferenceException("listRejection");
            }
            _listRejection = listRejection;
        }
    }
}
