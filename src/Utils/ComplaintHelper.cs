/*
 * Publishes a shared list of 17 complaint type names, written as Cyrillic identifier-style strings
 * without spaces.
 */
using System.Collections.Generic;

namespace InternetOrder.Utils
{
    public static class ComplaintHelper
    {
        /// <summary>
        /// A public, mutable static List shared across the process: any caller can add or remove
        /// entries, and every user sees the change. The first entry is "Нет" and the other 16
        /// follow in alphabetical order. Inserting an entry shifts the positions after it, so a
        /// stored index would then point to a different name.
        /// </summary>
        public static List<string> ComplaintTypes = new List<string>()
                                                        {
                                                            "Нет",
                                                            "БойПриТранспортировке",
                                                            "Брак",
                                                            "ЗабраковкаСерий",
                                                            "Излишки",
                                                            "Инструкции",
                                                            "ИныеПретензииКОтделуКлиентскогоТранспорта",
                                                            "Недовложения",
                                                            "НедовозДокументов",
                                                            "НесоответствиеГосреестру",
                                                            "НесоответствиеСроковДоставкиСР",
                                                            "НТВ",
                                                            "ОшибкаЗаказа",
                                                            "Пересорт",
                                                            "ПосерийныйПересорт",
                                                            "ПретензияКТранспортномуОтделу",
                                                            "СрокГодности"
                                                        };
    }
}
