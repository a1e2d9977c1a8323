/*
 * Shows a printable report of a claim. The claim rows are joined with the reference data by
 * product code to get names, sorted by name, and passed to a ReportForm together with a header
 * built from claim fields. Both objects are required at construction and kept for the printer's
 * lifetime.
 */
namespace InternetOrder
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    using InternetOrder.ru.lannovan_omsk.server1c;
    using InternetOrder.UI;
    using InternetOrder.Utils;

    #endregion

    /// <summary>
    /// Класс печати заявки
    /// </summary>
    internal class ClaimPrinter : IPrinter
    {
        #region Fields

        /// <summary>
        /// Объект заявки
        /// </summary>
        private readonly Заявка _claim;

        /// <summary>
        /// Объект справочника
        /// </summary>
        private readonly Справочник _reference;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="PrintClaim">Объект заявки</param>
        /// <param name="Reference">Объект справочника</param>
        public ClaimPrinter(Заявка PrintClaim, Справочник Reference)
        {
            // A null claim or reference is refused here, so the methods below do not check them.
            if (PrintClaim == null)
            {
                throw new ArgumentNullException("Claim");
            }

            if (Reference == null)
            {
                throw new ArgumentNullException("Reference");
            }

            this._claim = PrintClaim;
            this._reference = Reference;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Получение отсортированного по наименованию списка с данными для отчета
        /// </summary>
        /// <returns>список отсортированных данных</returns>
        private List<ReportDataClaim> GetSortedList()
        {
            // A claim without a row list yields an empty report. The inner join drops rows whose
            // code has no reference entry, and it repeats a row once for each entry if a code
            // occurs twice in the reference.
            var _claimsInReport = (from vcl in this._claim.СтрокиДокумента ?? new List<СтрокаТаблицы>()
                        join vref in this._reference.СтрокиСправочника
                        on vcl.КодТовара equals vref.Код
                        select new ReportDataClaim
                        {
                            Код = vcl.КодТовара.ToString(),
                            Количество = vcl.Количество,
                            Цена = vcl.Цена,
                            Наименование = vref.Наименование
                        }).ToList();

            // Names are compared case-insensitively under Russian culture rules. List.Sort is not
            // stable, so rows with equal names may appear in any order.
            var comparer = StringComparer.Create(new CultureInfo("ru-RU"), true);
            _claimsInReport.Sort((i, k) => comparer.Compare(i.Наименование, k.Наименование));

            return _claimsInReport;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Отображение отчета по заявке
        /// </summary>
        public void Print()
        {
            // Dates and the sum are turned into text with the current culture.
            ReportForm report = new ReportForm(this.GetSortedList(), new ReportHeader
            {
                ДатаДоставки = _claim.ДатаДоставки.ToString(), 
                ДатаПрайса = _claim.ДатаПрайса.ToString(), 
                ДатаСоздания = _claim.ДатаЗаявки.ToString(), 
                Комментарий = _claim.Комментарий, 
                Сумма = _claim.Сумма.ToString(), 
                НомерЗаявки = _claim.КодЗаявки
            });
            // Show opens the form without blocking, so Print returns while the report is still
            // open.
            report.Show();
        }

        #endregion
    }
}
