using System;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder
{
  /// <summary>
  /// Read-only adapter exposing a bill line's certificate fields; values are read live from the
  /// line on every access.
  /// </summary>
  class RegisterCertificatesView :IRegisterCertificatesView
  {
    private СтрокаТаблицыДанныхНакладной _line;

    /// <summary>
    /// Конструктор "Сертификат".
    /// После проверок сохраняет "Строка таблицы данных накладной".
    /// </summary>
    /// <param name="line">"Строка таблицы данных накладной".</param>
    public RegisterCertificatesView(СтрокаТаблицыДанныхНакладной line)
    {
      // Rejected here so every property can read the line without null checks.
      if (line == null)
      {
        throw new ArgumentNullException("line");
      }

      _line = line;
    }

    /// <summary>
    /// Наименование "Строки таблицы Данных Накладной".
    /// </summary>
    public string Name
    {
      get
      {
        return _line.НоменклатураНаименование;
      }
    }

    /// <summary>
    /// Серия "Строки таблицы Данных Накладной".
    /// </summary>
    public string Serial
    {
      get
      {
        return _line.СерийныйНомер;
      }
    }

    /// <summary>
    /// Дата регистрации в реестре "Строки таблицы Данных Накладной".
    /// </summary>
    public DateTime DateIssue
    {
      get
      {
        // Returns the line's value as is; an unset date appears as DateTime.MinValue.
        return _line.ДатаРегистрацииВРеестре;
      }
    }

    /// <summary>
    /// Срок действия сертификата "Строки таблицы Данных Накладной".
    /// </summary>
    public DateTime Validity
    {
      get
      {
        return _line.СрокДействияСертификата;
      }
    }

    /// <summary>
    /// Номер сертификата "Строки таблицы Данных Накладной".
    /// </summary>
    public string SerifNumber
    {
      get
      {
        return _line.НомерСертификата;
      }
    }

    /// <summary>
    /// Кем выдан сертификат "Строки таблицы Данных Накладной".
    /// </summary>
    public string Issued
    {
      get
      {
        return _line.ОрганСертификации;
      }
    }
  }
}
