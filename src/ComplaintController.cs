/*
 * Keeps one shared list of complaints, each paired with its bill, stores it through DataStorage
 * and keeps it in step with a remote service. New and fetched complaints both go through
 * UpdateExistingComplaint, which puts the complaint at the front, keeps at most ten and makes it
 * the one being edited. Sending and status refresh walk the list against the service and save when
 * done. Three events tell views when the list, the current item or the edited complaint changes,
 * and the Instance getter loads stored data on first use.
 */
using System;
using System.Linq;

using InternetOrder.DomainObject;
using InternetOrder.ru.lannovan_omsk.server1c;


using System.Collections.Generic;
using System.Windows.Forms;

#region Using...


#endregion

namespace InternetOrder
{
	public class ComplaintController : IComplaintController
	{
		/// <summary>
		/// Created on the first read of Instance; every later read returns the same controller.
		/// </summary>
		private static IComplaintController _instance;

		public event EventHandler ComplaintListChange;
		public event EventHandler ComplaintItemChange;
		public event EventHandler ComplaintEditChange;

		/// <summary>
		/// Rebuilt by SetEditComplaint for each newly edited complaint and handed to every row view
		/// that GetRowComplaint builds.
		/// </summary>
		private InternetOrder.DomainObject.ComplaintRelation _complaintRelation;

		private ComplaintList _allComplaints;

		/// <summary>
		/// The setter goes through SetEditComplaint, so assigning null leaves the current complaint
		/// in place.
		/// </summary>
		public ComplaintView Complaint { get { return _complaint; } set { SetEditComplaint(value); } }

		private ComplaintView _complaint;
		/// <summary>
		/// Each read builds a fresh wrapper and subscribes Save to it, so any property change made
		/// through it writes the whole list to storage.
		/// </summary>
		public ComplaintListItem ComplaintItem
		{
			get
			{
				var item = new ComplaintListItem(_complaint);
				item.PropertyChanged += (o, e) => Save();
				return item;
			}
		}

		public static IComplaintController Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new ComplaintController();
					_instance.Initialize();
				}
				return _instance;
			}
		}

		public void Initialize()
		{
			Load();

		}

		public delegate void ComplaintItemChangeHandler();

		/// <summary>
		/// Builds one row view per bill row and complaint row that share a GetCompaintKey value;
		/// editable rows while the complaint is unsent, read-only rows after that.
		/// </summary>
		public IList<IComplaintRowView> GetRowComplaint
		{
			get
			{
				try
				{
					// Left outer join: every bill row appears, with a null complaint row when none
					// matches, so the user can fill in any position.
					if (_complaint.Status == ComplaintStatus.NotSended)
					{
						var result = from itemBill in _complaint.Bill.СтрокиДокумента
                        join itemComplaint in _complaint.Complaint.СтрокиПретензии on itemBill.GetCompaintKey() equals itemComplaint.GetCompaintKey()
									 into outer
									 from i in outer.DefaultIfEmpty()
									 select new ComplaintRowView(_complaintRelation, itemBill, i);
						return new FilteredBindingList<IComplaintRowView>(result.Cast<IComplaintRowView>().ToList());
					}

					// Inner join: only bill rows with a matching complaint row appear, and a bill
					// row matched by two complaint rows appears twice.
					var complaintViewList = from itemBill in _complaint.Bill.СтрокиДокумента
											join itemComplaint in _complaint.Complaint.СтрокиПретензии on itemBill.GetCompaintKey() equals itemComplaint.GetCompaintKey()
											select new ComplaintRowViewReadOnly(_complaintRelation, itemBill, itemComplaint, _complaint.GetModifyRow(itemComplaint));
					return new FilteredBindingList<IComplaintRowView>(complaintViewList.Cast<IComplaintRowView>().ToList());
				}
				catch (Exception)
				{
					// Any failure, including having no current complaint, gives null instead of a
					// list.
					return null;
				}
			}
		}


		public ComplaintList AllComplaints
		{
			get
			{
				// Every read sorts the stored list in place, newest ДатаСоздания first, so Save
				// stores it in that order too.
				_allComplaints.Sort((i, k) =>
				  {
					  if (i.Complaint.ДатаСоздания == k.Complaint.ДатаСоздания) return 0;
					  else if (i.Complaint.ДатаСоздания > k.Complaint.ДатаСоздания) return -1;
					  return 1;
				  });

				return _allComplaints;
			}
			set { _allComplaints = value; }
		}

		ILogger _loger = Logger.Instance;

		/// <summary>
		/// Private, so the only instance comes from Instance.
		/// </summary>
		private ComplaintController()
		{
		}

		private void UpdateExistingComplaint(ДанныеНакладной nakl, Претензия complaint)
		{
			var complaintView = new ComplaintView(complaint, nakl)
			{
				Status = (ComplaintStatus)complaint.Статус,
			};

			// Whether a complaint is already present depends on ComplaintView equality; a present
			// one is left as it is and nothing is saved or selected.
			if (!_allComplaints.Contains(complaintView))
			{
				_allComplaints.Insert(0, complaintView);
				// With ten items the insert makes eleven, and RemoveAt(10) drops whatever sits
				// last in the current order.
				if (_allComplaints.Count > 10)
				{
					_allComplaints.RemoveAt(10);
				}
				NotifyComplaintListChange();
				// The added complaint becomes the edited one, which also raises
				// ComplaintEditChange.
				SetEditComplaint(complaintView);
				Save();
			}
		}

		private void CreateNewComplaintByBill(ДанныеНакладной nakl)
		{
			// Starts empty and unsent, tied to the bill by its ДокументНомер and given a new
			// identity.
			Претензия complaint = new Претензия
			{
				СтрокиПретензии = new List<СтрокаПретензии>(),
				КодПретензии = "",
				Идентификатор = IdentityFactory.GetIdentity(),
				Коментарий = "",
				НомерСчета = nakl.ДокументНомер,
				Статус = (int)ComplaintStatus.NotSended,
				ДатаСоздания = DateTime.Now,
			};

			UpdateExistingComplaint(nakl, complaint);
			// Raises the list event again even when UpdateExistingComplaint found the complaint
			// already present.
			NotifyComplaintListChange();

		}

		public void NewComplaint(string billNumber)
		{
			Exception ex = null;
			// A failure in the work delegate is logged and kept in ex; the second delegate shows
			// it in a dialog after the work ends.
			ProgressWorker.Run(new DefaultProgressService(), true, visualizer =>
			{
				try
				{
					CreateNewComplaintByBill(GetBill(billNumber, visualizer));
				}
				catch (Exception thrown)
				{
					LogHelper.LogError(_loger, thrown.ToString());
					ex = thrown;
				}
			}, () => { if (ex != null) ProcessingExeptionFactory.ShowDialog(ex); });
		}

		public void NewComplaint(ДанныеНакладной bill)
		{
			CreateNewComplaintByBill(bill);
		}


		public void Save()
		{
			// Reading AllComplaints sorts the list before it is stored.
			DataStorage.Instance.Save(AllComplaints);
		}

		public void Clear()
		{
			_allComplaints.Clear();
			this.Save();
			NotifyComplaintListChange();
		}

		public void DeleteComplaint()
		{
			// The current complaint is cleared even if it was not in the list.
			AllComplaints.Remove(_complaint);
			_complaint = null;
			NotifyComplaintListChange();
			NotifyComplaintItemChange();
			this.Save();
		}

		public void Load()
		{

			// Null when storage has nothing yet, so a new empty list is used.
			_allComplaints = (ComplaintList)DataStorage.Instance.Load(typeof(ComplaintList));
			if (_allComplaints == null)
			{
				_allComplaints = new ComplaintList();
			}
			// With an empty list this assigns null, which SetEditComplaint ignores, yet
			// ComplaintItemChange is still raised.
			Complaint = AllComplaints.FirstOrDefault();
			NotifyComplaintItemChange();
		}

		private bool CheckComplaintForNullPositions(Претензия compl)
		{
			var result = true;

			// ToList copies the matches first so the loop below can remove them from
			// СтрокиПретензии without changing the sequence it walks.
			List<СтрокаПретензии> positionList = compl.СтрокиПретензии.Where(item =>
				(item.Коментарий != "" || item.Коментарий != null) &&
				(item.Количество == 0 &&
				item.Причина == 0
				)).ToList();

			// With no such rows the complaint passes without a dialog.
			if (positionList.Count > 0)
			{
				// Shows a dialog on whatever thread runs sending; answering No stops sending the
				// remaining complaints.
				if (MessageBox.Show("В претензии не заполена(ы) причина(ы) или количество(а). \r\n Вы хотите проигнорировать эти позиции и отправильть претензию?", "InternetOrder", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
				{
					foreach (var pos in positionList)
					{
						compl.СтрокиПретензии.Remove(pos);
					}
				}
				else
				{
					result = false;
				}
			}

			return result;
		}

		public void SendComplaints(IProgressVisualizer visualiser, IServiceFactory factory)
		{
			using (var server = factory.GetService())
			{
				visualiser.SetProgressText("Отправка претензий");
				try
				{
					// A snapshot: the page's list handler reads AllComplaints, which sorts the list in place.
					foreach (var complaint in AllComplaints.ToArray())
					{
						if (complaint.Status == ComplaintStatus.NotSended)
						{
							if (!CheckComplaintForNullPositions(complaint.Complaint))
							{
								// Stops here; complaints already sent in this pass are still saved.
								break;
							}

							// The code the service returns is stored so UpdateComplaints can later
							// query this complaint.
							complaint.Complaint.КодПретензии = server.ОтправитьПретензию(complaint.Complaint);
							complaint.Status = ComplaintStatus.Sended;
							NotifyComplaintListChange();
						}
					}
					Save();
				}
				catch (Exception thrown)
				{
					// A failure while sending skips the Save, and the error reaches the caller
					// wrapped by ServerExceptionFactory.
					throw ServerExceptionFactory.Create(thrown);
				}
			}
		}

		public bool UpdateComplaints(IProgressVisualizer visualizer, IServiceFactory factory)
		{
			// A pending cancel stops before any server call is made.
			if (visualizer.CancelReqested)
			{
				throw new AbortOperationExeption();
			}
			visualizer.SetProgressText("Обновление статусов претензий");

			bool complaintUpdated = false;
			using (var server = factory.GetService())
			{
				try
				{
					var idnt = IdentityFactory.GetIdentity();
					// Walks backwards so removing item i leaves the unvisited indices below it in
					// place.
					for (int i = AllComplaints.Count - 1; i >= 0; i--)
					{
						var localComplaint = AllComplaints[i];
						// Unsent complaints have no server code yet, so only sent ones are
						// queried.
						if (localComplaint.Status != ComplaintStatus.NotSended)
						{
							var serverComplaint = server.ПолучитьПретензию(idnt, localComplaint.Complaint.КодПретензии);
							if (!localComplaint.Equals(serverComplaint))
							{
								// A complaint marked for deletion on the server is dropped locally
								// but does not make the method return true.
								if (serverComplaint.ПометкаУдаления)
								{
									AllComplaints.Remove(localComplaint);
									NotifyComplaintItemChange();
									NotifyComplaintListChange();
								}
								else
								{
									// The server copy replaces the local complaint, and its Статус
									// becomes the local status.
									localComplaint.Complaint = serverComplaint;
									localComplaint.Status = (ComplaintStatus)serverComplaint.Статус;
									complaintUpdated = true;
									NotifyComplaintItemChange();
									NotifyComplaintListChange();
								}
							}
						}
					}
					Save();
				}
				catch (Exception thrown)
				{
					LogHelper.LogError(_loger, thrown.ToString());
					throw ServerExceptionFactory.Create(thrown);
				}
			}

			// True only when at least one complaint was replaced from the server.
			return complaintUpdated;
		}

		private void GetTestExample()
		{
			var complaint = new Претензия
			{
				ДатаЗакрытия = DateTime.Now,
				ДатаСоздания = DateTime.Now,
				Идентификатор = IdentityFactory.GetIdentity(),
				КодПретензии = "1",
				Коментарий = "test",
				НомерСчета = "123412",
				Статус = 0,
				СтрокиПретензии = new List<СтрокаПретензии> { new СтрокаПретензии
					{
						КодТовара=1010,
						Количество=10,
						Коментарий="234123",
						Причина=1,
						Серия="123"
					}
				},
			};

			var nakl = new ДанныеНакладной
			{
				ДокументДата = DateTime.Now,
				ДокументНомер = "1",
				Статусы = new Статусы { Завершено = true, Отменено = false, СписокСтатусов = new Статус[] { new Статус { Дата = DateTime.Now, Наименование = "test" } } },
				СтрокиДокумента = new СтрокаТаблицыДанныхНакладной[]
				{
					new СтрокаТаблицыДанныхНакладной	
					{
						Артикул=1010,
						ГоденДо=DateTime.Now,
						Количество=10,
						ДанныеРеестра="1234",
						ДатаРегистрацииВРеестре=DateTime.Now,
						ЕдиницаИзмерения="шт",
						Жизненноважный=true,
						Наценка= 10,
						НоменклатураНаименование="Препорат1",
						НомерГТД="13245",
						НомерСертификата="1234",
						ОрганСертификации="test",
						ПроизводительНаименование="test",
						СерийныйНомер="1234",
						СрокДействияСертификата=DateTime.Now,
						СтавкаНДС=10,
						СтранаИзготовитель="R",
						СуммаБезНДС=100,
						СуммаНДС10=100,
						СуммаНДС18=100,
						СуммаНДСВсего=123,
						СуммаСНДС=234,
						ЦенаБезНДС=124234,
						ЦенаГР_RUB_БезНДС=134123,
						ЦенаГР_USD_БезНДС=1234,
						ЦенаЗИ_БезНДС=1234,
						ЦенаЗИ_СНДС=1234,
						ЦенаЗакупочнаяСНДС=1234,
						ЦенаСНДС=1234,
						Штрихкод="asdfasdgfd"
					}
				},
			};
			UpdateExistingComplaint(nakl, complaint);

		}

		/// <summary>
		/// Fetches the server's complaints and fetches each one's bill in a separate request;
		/// UpdateExistingComplaint adds only those not already in the list.
		/// </summary>
		public void LastTeenComplaints()
		{
			Exception ex = null;
			ProgressWorker.Run(new DefaultProgressService(), true, visualizer =>
			{
				try
				{
					var complaintList = GetLastComplaints(visualizer);
					foreach (var item in complaintList)
					{
						UpdateExistingComplaint(GetBill(item.НомерСчета, visualizer), item);
					}
				}
				catch (Exception thrown)
				{
					LogHelper.LogError(_loger, thrown.ToString());
					ex = ServerExceptionFactory.Create(thrown);
				}
			}, () => { if (ex != null) ProcessingExeptionFactory.ShowDialog(ex); });
		}

		private List<Претензия> GetLastComplaints(IProgressVisualizer visualizer)
		{
			Претензия[] complaintList = null;
			try
			{
				visualizer.SetProgressText("Получение претензий...");

				using (IServiceFactory factory = new WebServiceFactory())
				{
					using (var server = factory.GetService())
					{
						var id = IdentityFactory.GetIdentity();
						complaintList = server.ПолучитьМассивПретензий(id);
					}
				}
			}
			catch (Exception ex)
			{
				// Logged and passed on, so the caller's dialog shows the real cause.
				LogHelper.LogError(_loger, ex.ToString());
				throw;
			}

			return complaintList.ToList();
		}

		private ДанныеНакладной GetBill(string billNumbers, IProgressVisualizer visualizer)
		{
			visualizer.SetProgressText("Получение накладных...");
			using (IServiceFactory factory = new WebServiceFactory())
			{
				using (var server = factory.GetService())
				{
					try
					{
						// Accepts numbers separated by spaces, commas or semicolons, so "12, 34"
						// becomes "12" and "34".
						var numbers = billNumbers.Split(new char[] { ' ', ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
						var id = IdentityFactory.GetIdentity();
						// Only the first bill returned is used; an empty result throws here and
						// ends up in the catch below.
						return new List<ДанныеНакладной>(server.ПолучитьДанныеНакладных(id, numbers)).First();
					}
					catch (Exception ex)
					{
						var message = StringUtils.FormatStr("При получении накладной возникли ошибки {0}", ex.Message);
						LogHelper.LogError(_loger, message);
						// The new exception carries only the message text of the original.
						throw new Exception(message);
					}
				}
			}
		}

		private void SetEditComplaint(ComplaintView _complaintSet)
		{
			if (_complaintSet == null)
				return;
			_complaint = _complaintSet;
			// The relation is built over the new complaint, and its ComplateChanged event saves
			// and refreshes the item.
			_complaintRelation = new ComplaintRelation(_complaint.Complaint);
			_complaintRelation.ComplateChanged += (s, e) =>
			{
				NotifyComplaintItemChange();
				Save();
			};

			NotifyComplaintEditChange();
		}

		private void NotifyComplaintItemChange()
		{
			// The delegate is copied to a local before the null check, so a handler removed in
			// between cannot make the call fail.
			var handler = ComplaintItemChange;
			if (handler != null)
				handler(this, new EventArgs());
		}

		private void NotifyComplaintListChange()
		{
			var handler = ComplaintListChange;
			if (handler != null)
				handler(this, new EventArgs());
		}

		private void NotifyComplaintEditChange()
		{
			var handler = ComplaintEditChange;
			if (handler != null)
				handler(this, new EventArgs());
		}
	}
}
