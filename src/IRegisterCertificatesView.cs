/*
 * Read-only row view of a registered certificate for grid binding; DisplayName attributes set the
 * column headers, and both dates are DateTime values.
 */
using System;
using System.ComponentModel;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder
{
    public interface IRegisterCertificatesView
    {
        [DisplayName("Наименование")]
        string Name { get; }
        [DisplayName("Серийный номер")]
        string Serial { get; }
        [DisplayName("Дата выдачи")]
        DateTime DateIssue { get; }
        [DisplayName("Срок действия")]
        DateTime Validity { get; }
        [DisplayName("Номер сертификата")]
        string SerifNumber { get; }
        [DisplayName("Кем выдан")]
        string Issued { get; }
    }
}
