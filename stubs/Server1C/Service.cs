// Stands in for the distributor's 1C web service: its operations, computed from data.xml and from
// what clients sent since the start (kept in memory; uploaded files under <stateFolder>/files).
// - An unknown client code (Идентификатор.КодКлиента) is refused with a fault "1C:666".
// - ОтправитьЗаявку ships the claim at once: one bill (ДанныеНакладной, numbered 700001, 700002 ...,
//   complete: Статусы.Завершено) for what stock covers, priced from the price list; the rest goes
//   to the claim's rejection (Дефектура). Stock goes down.
// - A stored complaint has Статус 0 (принята); each ПолучитьПретензию answers the next status:
//   0, 1 (в работе), 2 (в экспедиции), 3 (завершена, ДатаЗакрытия today), then stays at 3. An unknown complaint code
//   answers a complaint marked deleted (ПометкаУдаления).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace Server1C
{
    /// <summary>
    /// Every public method is an operation; its parameter names are the element names of the
    /// proxy's request.
    /// </summary>
    public class Service
    {
        /// <summary>
        /// Reads data.xml once in the constructor into the client map, the product elements, a
        /// stock count per product code and the news elements; stock is the only part of that data
        /// that operations change. Bills, rejections and complaints live only in this object's
        /// lists, so they are lost on restart, and bills and rejections exist only for claims sent
        /// through ОтправитьЗаявку since then. Each operation except ПолучитьПаспортаКачества first
        /// checks the client code through Client, which throws the 1C:666 fault. Bill lookups see
        /// only that client's bills, while certificates are looked up among the bills of all
        /// clients. Nothing here locks; Program calls the operations one at a time.
        /// </summary>
        private readonly string _state;
        private readonly string _dataFolder;
        private readonly Dictionary<string, string> _clients;
        private readonly List<XElement> _products;
        private readonly Dictionary<int, int> _stock;
        private readonly List<XElement> _news;
        private readonly List<Bill> _bills = new List<Bill>();
        private readonly Dictionary<string, Дефектура> _rejections = new Dictionary<string, Дефектура>();
        private readonly List<Complaint> _complaints = new List<Complaint>();
        private int _lastBill = 700000;

        private class Bill
        {
            public string Client;
            public string ClaimCode;
            public ДанныеНакладной Data;
        }

        private class Complaint
        {
            public string Client;
            public Претензия Data;
            public int Reads;
        }

        public Service(string dataFile, string state)
        {
            _state = state;
            _dataFolder = Path.GetDirectoryName(dataFile);
            XElement data = XElement.Load(dataFile);
            _clients = data.Elements("Клиент").ToDictionary(c => (string)c.Attribute("Код"), c => (string)c.Attribute("Наименование"));
            _products = data.Elements("Товар").ToList();
            _stock = _products.ToDictionary(p => (int)p.Attribute("Код"), p => (int)p.Attribute("Остаток"));
            _news = data.Elements("Новость").ToList();
        }

        public string Инициалицазия(Идентификатор Идентификатор)
        {
            return _clients[Client(Идентификатор)];
        }

        public Справочник ПолучитьОбновленияСправочника(Идентификатор Идентификатор, DateTime ДатаОбновления)
        {
            Client(Идентификатор);
            return new Справочник
            {
                ДатаОбновления = DateTime.Now,
                СтрокиСправочника = _products.Where(p => (DateTime)p.Attribute("Изменен") > ДатаОбновления).Select(p => new СтрокаСправочника
                {
                    Код = (int)p.Attribute("Код"),
                    Наименование = (string)p.Attribute("Наименование"),
                    Производитель = (string)p.Attribute("Производитель"),
                    КатегорияНоменклатуры = (string)p.Attribute("Категория"),
                    ВидНоменклатуры = (string)p.Attribute("Вид"),
                    ЖВ = Flag(p, "ЖВ"),
                    НТВ = Flag(p, "НТВ"),
                    ОСГ = Flag(p, "ОСГ"),
                    СД = Flag(p, "СД"),
                    Новинка = Flag(p, "Новинка"),
                    Фасовка = (int)p.Attribute("Фасовка")
                }).ToList()
            };
        }

        public Прайс ПолучитьПрайс(Идентификатор Идентификатор)
        {
            Client(Идентификатор);
            return new Прайс
            {
                ДатаПрайса = DateTime.Now,
                СтрокиПрайса = _products.Select(p => new СтрокаПрайса
                {
                    КодТовара = (int)p.Attribute("Код"),
                    Количество = _stock[(int)p.Attribute("Код")],
                    Цена = (decimal)p.Attribute("Цена"),
                    ЦенаГР = (decimal)p.Attribute("ЦенаГР"),
                    СрокГодности = (DateTime)p.Attribute("ГоденДо"),
                    КоличествоВПути = (int?)p.Attribute("ВПути") ?? 0,
                    ОжидаемаяДатаПоступления = DateTime.Today.AddDays((int?)p.Attribute("ВПутиДней") ?? 0)
                }).ToList()
            };
        }

        public void ОтправитьЗаявку(Заявка Заявка)
        {
            string client = Client(Заявка.Идентификатор);
            var lines = new List<СтрокаТаблицыДанныхНакладной>();
            var rejected = new List<СтрокаТаблицы>();
            foreach (var row in Заявка.СтрокиДокумента ?? new List<СтрокаТаблицы>())
            {
                XElement product = _products.FirstOrDefault(p => (int)p.Attribute("Код") == row.КодТовара);
                int shipped = product == null ? 0 : Math.Max(0, Math.Min(row.Количество, _stock[row.КодТовара]));
                if (shipped > 0)
                {
                    _stock[row.КодТовара] -= shipped;
                    lines.Add(Line(product, shipped));
                }
                if (shipped < row.Количество)
                    rejected.Add(new СтрокаТаблицы { КодТовара = row.КодТовара, Количество = row.Количество - shipped, Цена = row.Цена });
            }
            if (lines.Count > 0)
            {
                _bills.Add(new Bill
                {
                    Client = client,
                    ClaimCode = Заявка.КодЗаявки,
                    Data = new ДанныеНакладной
                    {
                        ДокументНомер = (++_lastBill).ToString(),
                        ДокументДата = DateTime.Now,
                        СуммаДокумента = lines.Sum(l => l.СуммаСНДС),
                        СуммаНДСВсего = lines.Sum(l => l.СуммаНДСВсего),
                        СуммаНДС10 = lines.Sum(l => l.СуммаНДС10),
                        СуммаНДС18 = lines.Sum(l => l.СуммаНДС18),
                        Статусы = new Статусы
                        {
                            Завершено = true,
                            СписокСтатусов = new[] { new Статус { Дата = DateTime.Now, Наименование = "Отгружена" } }
                        },
                        СтрокиДокумента = lines.ToArray()
                    }
                });
            }
            _rejections[client + "/" + Заявка.КодЗаявки] = new Дефектура { Дата = DateTime.Now, СтрокиДокумента = rejected };
        }

        public ДанныеНакладной[] ПолучитьДанныеНакладныхПоКодуЗаявки(Идентификатор Идентификатор, string КодЗаявки)
        {
            return Bills(Идентификатор).Where(b => b.ClaimCode == КодЗаявки).Select(b => b.Data).ToArray();
        }

        public ДанныеНакладной[] ПолучитьДанныеНакладных(Идентификатор Идентификатор, string[] НомераНакладных)
        {
            return Bills(Идентификатор).Where(b => НомераНакладных.Contains(b.Data.ДокументНомер)).Select(b => b.Data).ToArray();
        }

        public ДанныеНакладной[] ПолучитьДанныеНакладныхСДаты(Идентификатор Идентификатор, DateTime Дата)
        {
            return Bills(Идентификатор).Where(b => b.Data.ДокументДата >= Дата).Select(b => b.Data).ToArray();
        }

        public Дефектура ПолучитьДефектуру(Идентификатор Идентификатор, string КодЗаявки)
        {
            string key = Client(Идентификатор) + "/" + КодЗаявки;
            return _rejections.ContainsKey(key) ? _rejections[key] : new Дефектура { Дата = DateTime.Now, СтрокиДокумента = new List<СтрокаТаблицы>() };
        }

        public string[] ПолучитьТоварыПоСерии(Идентификатор Идентификатор, string Серия)
        {
            return Bills(Идентификатор).SelectMany(b => b.Data.СтрокиДокумента)
                .Where(l => l.СерийныйНомер == Серия).Select(l => l.Артикул.ToString()).Distinct().ToArray();
        }

        /// <summary>
        /// A certificate (a PNG naming the product, serial and certificate) for each pair asked
        /// that some bill shipped; none for the others.
        /// </summary>
        public Файл[] ПолучитьПаспортаКачества(ЭлементДвумерногоМассива[] Товары)
        {
            var shipped = _bills.SelectMany(b => b.Data.СтрокиДокумента).ToList();
            return (Товары ?? new ЭлементДвумерногоМассива[0])
                .Select(t => shipped.FirstOrDefault(l => l.Артикул.ToString() == t.Колонка1 && l.СерийныйНомер == t.Колонка2))
                .Where(l => l != null).Distinct()
                .Select(l => new Файл { ИмяФайла = l.Артикул + "_" + l.СерийныйНомер + ".png", ПутьУстановки = "", Файл1 = Certificate(l) })
                .ToArray();
        }

        public string ОтправитьПретензию(Претензия Претензия)
        {
            string client = Client(Претензия.Идентификатор);
            Претензия.КодПретензии = "П-" + (_complaints.Count + 1).ToString("000000");
            Претензия.Статус = 0;
            _complaints.Add(new Complaint { Client = client, Data = Претензия });
            return Претензия.КодПретензии;
        }

        public Претензия ПолучитьПретензию(Идентификатор Идентификатор, string КодПретензии)
        {
            string client = Client(Идентификатор);
            Complaint complaint = _complaints.FirstOrDefault(c => c.Client == client && c.Data.КодПретензии == КодПретензии);
            if (complaint == null)
                return new Претензия { КодПретензии = КодПретензии, ПометкаУдаления = true, СтрокиПретензии = new List<СтрокаПретензии>() };
            complaint.Data.Статус = Math.Min(complaint.Reads++, 3);
            if (complaint.Data.Статус == 3)
                complaint.Data.ДатаЗакрытия = DateTime.Today;
            return complaint.Data;
        }

        public Претензия[] ПолучитьМассивПретензий(Идентификатор Идентификатор)
        {
            string client = Client(Идентификатор);
            return _complaints.Where(c => c.Client == client).Reverse().Take(10).Select(c => c.Data).ToArray();
        }

        public Новость[] ПолучитьНовости(Идентификатор Идентификатор, DateTime ДатаПоследнегоЗапроса)
        {
            Client(Идентификатор);
            return _news.Select(n => new Новость
            {
                Номер = (string)n.Attribute("Номер"),
                Дата = DateTime.Today.AddDays(-(int)n.Attribute("ДнейНазад")).AddHours(9),
                Тема = (string)n.Attribute("Тема"),
                СостояниеСобытия = (int)n.Attribute("Состояние"),
                Содержание = File.ReadAllBytes(Path.Combine(_dataFolder, (string)n.Attribute("Файл")))
            }).Where(n => n.Дата > ДатаПоследнегоЗапроса).ToArray();
        }

        public void ОтправитьФайлы(Идентификатор Идентификатор, Файл[] Файлы)
        {
            string folder = Directory.CreateDirectory(Path.Combine(_state, "files", Client(Идентификатор))).FullName;
            foreach (var file in Файлы ?? new Файл[0])
                File.WriteAllBytes(Path.Combine(folder, Path.GetFileName(file.ИмяФайла)), file.Файл1 ?? new byte[0]);
        }

        private string Client(Идентификатор id)
        {
            if (id == null || id.КодКлиента == null || !_clients.ContainsKey(id.КодКлиента))
                throw new InvalidOperationException("1C:666 Неверный идентификатор клиента");
            return id.КодКлиента;
        }

        private IEnumerable<Bill> Bills(Идентификатор id)
        {
            string client = Client(id);
            return _bills.Where(b => b.Client == client);
        }

        private static bool Flag(XElement product, string name)
        {
            return (bool?)product.Attribute(name) ?? false;
        }

        /// <summary>
        /// A bill line at the price list's price (with НДС) and the product's serial and certificate.
        /// </summary>
        private static СтрокаТаблицыДанныхНакладной Line(XElement p, int quantity)
        {
            decimal price = (decimal)p.Attribute("Цена");
            int vat = (int)p.Attribute("НДС");
            decimal net = Math.Round(price * 100 / (100 + vat), 2);
            decimal sum = price * quantity;
            decimal netSum = net * quantity;
            decimal registered = (decimal)p.Attribute("ЦенаГР");
            return new СтрокаТаблицыДанныхНакладной
            {
                Артикул = (int)p.Attribute("Код"),
                НоменклатураНаименование = (string)p.Attribute("Наименование"),
                ПроизводительНаименование = (string)p.Attribute("Производитель"),
                Жизненноважный = Flag(p, "ЖВ"),
                Количество = quantity,
                СтавкаНДС = vat,
                ЕдиницаИзмерения = "шт",
                ЦенаСНДС = price,
                ЦенаБезНДС = net,
                СуммаСНДС = sum,
                СуммаБезНДС = netSum,
                СуммаНДСВсего = sum - netSum,
                СуммаНДС10 = vat == 10 ? sum - netSum : 0,
                СуммаНДС18 = vat == 18 ? sum - netSum : 0,
                СерийныйНомер = (string)p.Attribute("Серия"),
                ГоденДо = (DateTime)p.Attribute("ГоденДо"),
                ЦенаГР_RUB_БезНДС = registered,
                ЦенаЗИ_БезНДС = net,
                ЦенаЗИ_СНДС = price,
                ДатаРегистрацииВРеестре = (DateTime)p.Attribute("ДатаРеестра"),
                СтранаИзготовитель = (string)p.Attribute("Страна"),
                НомерСертификата = (string)p.Attribute("Сертификат"),
                СрокДействияСертификата = (DateTime)p.Attribute("СертификатДо"),
                ДанныеРеестра = (string)p.Attribute("Реестр"),
                ОрганСертификации = (string)p.Attribute("Орган"),
                НомерГТД = (string)p.Attribute("ГТД"),
                Наценка = registered > 0 ? Math.Round((net / registered - 1) * 100, 2) : 0,
                Штрихкод = (string)p.Attribute("Штрихкод"),
                ЦенаЗакупочнаяСНДС = price
            };
        }

        private static byte[] Certificate(СтрокаТаблицыДанныхНакладной line)
        {
            using (var image = new Bitmap(640, 400))
            using (Graphics g = Graphics.FromImage(image))
            using (var font = new Font(FontFamily.GenericSansSerif, 14))
            using (var output = new MemoryStream())
            {
                g.Clear(Color.White);
                g.DrawRectangle(Pens.Black, 10, 10, 619, 379);
                string text = string.Join("\n", "СЕРТИФИКАТ КАЧЕСТВА (паспорт)", "", line.НоменклатураНаименование,
                    line.ПроизводительНаименование + ", " + line.СтранаИзготовитель, "Код товара: " + line.Артикул,
                    "Серия: " + line.СерийныйНомер, "Годен до: " + line.ГоденДо.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture),
                    "Сертификат: " + line.НомерСертификата, "Действителен до: " + line.СрокДействияСертификата.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture),
                    "Выдан: " + line.ОрганСертификации);
                g.DrawString(text, font, Brushes.Black, 30, 30);
                image.Save(output, ImageFormat.Png);
                return output.ToArray();
            }
        }
    }
}
