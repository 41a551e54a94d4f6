/*
 * Edits the timed events of one numbered schedule for one system entry, capped at 64 events, and
 * keeps three copies of them in step: the list m_eventInfoBuf, the rows of DB.TimeEvent, and the
 * 24 hour rows schedule00 to schedule23. The caller sets DB, SystemName, ID and ScheduleNo and
 * then feeds table rows through AddEventData. A selection in an hour row reaches SelectEvent,
 * which puts a detached copy of the event into m_eventInfoBindSource, the object the detail form
 * is bound to. Edits change only that copy until EventRegistration writes it back to all three
 * stores, and btnDelete_Click removes it from all three. Most changes end in UpdateInfo, which
 * re-checks weekday clashes with other events at the same time and refreshes the bindings and hour
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using N8000;

namespace ConfigurationSoft
{
	/// <summary>
	/// EventSettingPanel.xaml の相互作用ロジック
	/// </summary>
	public partial class EventSettingPanel : System.Windows.Controls.UserControl
	{
		/// <summary>
		/// The event shown in the detail form. Handlers replace this object rather than edit it, so
		/// UpdateInfo must reassign the DataContext after each replacement.
		/// </summary>
		private EventInfo m_eventInfoBindSource;
		/// <summary>
		/// Snapshot taken by EventCopy and read by btnPaste_Click. It stays null until the first
		/// copy.
		/// </summary>
		private EventInfo m_eventInfoCopyBuf;
		/// <summary>
		/// Loaded events of the current schedule, each with a local No from 1 to 64. Both the
		/// registration and load paths refuse to grow it past 64 entries.
		/// </summary>
		private ObservableCollection<EventInfo> m_eventInfoBuf;

		/// <summary>
		/// Gives each hour row its hour, wires every row's selection and copy events to this panel,
		/// and binds the empty starting event to the detail stack.
		/// </summary>
		public EventSettingPanel()
		{
			InitializeComponent();

			this.m_eventInfoBindSource = new EventInfo();
			this.m_eventInfoBuf = new ObservableCollection<EventInfo>();

			// With the default of 0, the offset (ScheduleNo - 1) * 64 is -64. The caller has to
			// set the real schedule number before loading or saving rows.
			this.ScheduleNo = 0;
			// Row schedule00 gets hour 0, and so on up to schedule23 with hour 23.
			this.schedule00.Hour = 0;
			this.schedule01.Hour = 1;
			this.schedule02.Hour = 2;
			this.schedule03.Hour = 3;
			this.schedule04.Hour = 4;
			this.schedule05.Hour = 5;
			this.schedule06.Hour = 6;
			this.schedule07.Hour = 7;
			this.schedule08.Hour = 8;
			this.schedule09.Hour = 9;
			this.schedule10.Hour = 10;
			this.schedule11.Hour = 11;
			this.schedule12.Hour = 12;
			this.schedule13.Hour = 13;
			this.schedule14.Hour = 14;
			this.schedule15.Hour = 15;
			this.schedule16.Hour = 16;
			this.schedule17.Hour = 17;
			this.schedule18.Hour = 18;
			this.schedule19.Hour = 19;
			this.schedule20.Hour = 20;
			this.schedule21.Hour = 21;
			this.schedule22.Hour = 22;
			this.schedule23.Hour = 23;

			// Every row reports to the same handler. The hour argument is passed along but the
			// handler does not use it.
			this.schedule00.ListSelectionChanged += new Action<int, short>(this.OnReceiveListSelectionChanged);
			this.schedule01.ListSelectionChanged += new Action<int, short>(this.OnReceiveListSelectionChanged);
			this.schedule02.ListSelectionChanged += new Action<int, short>(this.OnReceiveListSelectionChanged);
			this.schedule03.ListSelectionChanged += new Action<int, short>(this.OnReceiveListSelectionChanged);
			this.schedule04.ListSelectionChanged += new Action<int, short>(this.OnReceiveListSelectionChanged);
			this.schedule05.ListSelectionChanged += new Action<int, short>(this.OnReceiveListSelectionChanged);
			this.schedule06.ListSelectionChanged += new Action<int, short>(this.OnReceiveListSelectionChanged);
			this.schedule07.ListSelectionChanged += new Action<int, short>(this.OnReceiveListSelectionChanged);
			this.schedule08.ListSelectionChanged += new Action<int, short>(this.OnReceiveListSelectionChanged);
			this.schedule09.ListSelectionChanged += new Action<int, short>(this.OnReceiveListSelectionChanged);
			this.schedule10.ListSelectionChanged += new Action<int, short>(this.OnReceiveListSelectionChanged);
			this.schedule11.ListSelectionChanged += new Action<int, short>(this.OnReceiveListSelectionChanged);
			this.schedule12.ListSelectionChanged += new Action<int, short>(this.OnReceiveListSelectionChanged);
			this.schedule13.ListSelectionChanged += new Action<int, short>(this.OnReceiveListSelectionChanged);
			this.schedule14.ListSelectionChanged += new Action<int, short>(this.OnReceiveListSelectionChanged);
			this.schedule15.ListSelectionChanged += new Action<int, short>(this.OnReceiveListSelectionChanged);
			this.schedule16.ListSelectionChanged += new Action<int, short>(this.OnReceiveListSelectionChanged);
			this.schedule17.ListSelectionChanged += new Action<int, short>(this.OnReceiveListSelectionChanged);
			this.schedule18.ListSelectionChanged += new Action<int, short>(this.OnReceiveListSelectionChanged);
			this.schedule19.ListSelectionChanged += new Action<int, short>(this.OnReceiveListSelectionChanged);
			this.schedule20.ListSelectionChanged += new Action<int, short>(this.OnReceiveListSelectionChanged);
			this.schedule21.ListSelectionChanged += new Action<int, short>(this.OnReceiveListSelectionChanged);
			this.schedule22.ListSelectionChanged += new Action<int, short>(this.OnReceiveListSelectionChanged);
			this.schedule23.ListSelectionChanged += new Action<int, short>(this.OnReceiveListSelectionChanged);

			// A copy request from any hour row snapshots the currently bound event, not the row's
			// own item.
			this.schedule00.SendCopyMessage += new Action<int, short>(this.OnReceiveCopyMessage);
			this.schedule01.SendCopyMessage += new Action<int, short>(this.OnReceiveCopyMessage);
			this.schedule02.SendCopyMessage += new Action<int, short>(this.OnReceiveCopyMessage);
			this.schedule03.SendCopyMessage += new Action<int, short>(this.OnReceiveCopyMessage);
			this.schedule04.SendCopyMessage += new Action<int, short>(this.OnReceiveCopyMessage);
			this.schedule05.SendCopyMessage += new Action<int, short>(this.OnReceiveCopyMessage);
			this.schedule06.SendCopyMessage += new Action<int, short>(this.OnReceiveCopyMessage);
			this.schedule07.SendCopyMessage += new Action<int, short>(this.OnReceiveCopyMessage);
			this.schedule08.SendCopyMessage += new Action<int, short>(this.OnReceiveCopyMessage);
			this.schedule09.SendCopyMessage += new Action<int, short>(this.OnReceiveCopyMessage);
			this.schedule10.SendCopyMessage += new Action<int, short>(this.OnReceiveCopyMessage);
			this.schedule11.SendCopyMessage += new Action<int, short>(this.OnReceiveCopyMessage);
			this.schedule12.SendCopyMessage += new Action<int, short>(this.OnReceiveCopyMessage);
			this.schedule13.SendCopyMessage += new Action<int, short>(this.OnReceiveCopyMessage);
			this.schedule14.SendCopyMessage += new Action<int, short>(this.OnReceiveCopyMessage);
			this.schedule15.SendCopyMessage += new Action<int, short>(this.OnReceiveCopyMessage);
			this.schedule16.SendCopyMessage += new Action<int, short>(this.OnReceiveCopyMessage);
			this.schedule17.SendCopyMessage += new Action<int, short>(this.OnReceiveCopyMessage);
			this.schedule18.SendCopyMessage += new Action<int, short>(this.OnReceiveCopyMessage);
			this.schedule19.SendCopyMessage += new Action<int, short>(this.OnReceiveCopyMessage);
			this.schedule20.SendCopyMessage += new Action<int, short>(this.OnReceiveCopyMessage);
			this.schedule21.SendCopyMessage += new Action<int, short>(this.OnReceiveCopyMessage);
			this.schedule22.SendCopyMessage += new Action<int, short>(this.OnReceiveCopyMessage);
			this.schedule23.SendCopyMessage += new Action<int, short>(this.OnReceiveCopyMessage);

			// Binds the form to the empty event until a real one is selected.
			this.stackEventInfo.DataContext = this.m_eventInfoBindSource;
		}

		/// <summary>
		/// Holds the TimeEvent table that registration and deletion read and write.
		/// </summary>
		public ConfigDataSet DB
		{
			get;
			set;
		}

		/// <summary>
		/// Used both in the TimeEvent filter, where it is quote-escaped, and as the first part of
		/// the pk value.
		/// </summary>
		public string SystemName
		{
			get;
			set;
		}

		public Dictionary.LanguageData LngData
		{
			get;
			set;
		}

		public short ID
		{
			get;
			set;
		}

		/// <summary>
		/// Numbered from 1. A stored event_no is (ScheduleNo - 1) * 64 + the local No; for example,
		/// schedule 2 with local No 5 gives event_no 69.
		/// </summary>
		public short ScheduleNo
		{
			get;
			set;
		}

		/// <summary>
		/// Opens the add dialog on the live event list. It then copies the dialog's result with No
		/// 0, so EventRegistration finds no match and takes the insert path.
		/// </summary>
		private void btnNew_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			Dialog_AddEvent dlg = new Dialog_AddEvent();
			dlg.InitLanguage(this.LngData);
			dlg.EventInfoBuf = this.m_eventInfoBuf;
			dlg.UpdateDayOfWeekSelection();

			// ShowDialog returns a nullable bool, so comparing with false accepts both true and
			// null.
			if (dlg.ShowDialog() != false)
			{
				this.m_eventInfoBindSource = new EventInfo();
				this.m_eventInfoBindSource.CopyParameter(dlg.NewEventInfo, 0, dlg.NewEventInfo.Name, dlg.NewEventInfo.Time);
				this.EventRegistration();
			}
		}

		/// <summary>
		/// Saves the bound event. The result is an update when its No already exists in the list,
		/// otherwise an insert.
		/// </summary>
		private void btnRegist_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			this.EventRegistration();
		}

		/// <summary>
		/// Removes the bound event from the table, the list and the hour rows. It then clears the
		/// form and disables the detail group and the Copy and Delete buttons.
		/// </summary>
		private void btnDelete_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (0 < this.m_eventInfoBindSource.No)
			{
				// DB.TimeEventの中から、
				// system_name = SystemName
				// id = ID
				// event_no = (ScheduleNo - 1) * 64 + m_eventInfoBindSource.No
				// が同じ行を消す
				short eventNo = (short)((this.ScheduleNo - 1) * 64 + this.m_eventInfoBindSource.No);
				// The system name is quote-escaped because it is placed inside a quoted literal of
				// the DataTable.Select filter expression.
				DataRow[] rows = this.DB.TimeEvent.Select("system_name = '" + EscapeFilterValue(this.SystemName) + "' and id = " + this.ID + " and event_no = " + eventNo);

				// 見つかったら消す
				foreach (var row in rows)
				{
					// On a row that was added since the last accept, DataRow.Delete drops the row
					// outright. Any other row is only marked Deleted until changes are accepted.
					row.Delete();
				}
			}

			// Only the first list entry with a matching No is removed, together with that number's
			// items in every hour row.
			for (int i = 0; i < this.m_eventInfoBuf.Count; i++)
			{
				if (this.m_eventInfoBuf[i].No == this.m_eventInfoBindSource.No)
				{
					this.m_eventInfoBuf.RemoveAt(i);

					//スケジュールを削除する
					this.DeleteDataOfWeeklySchedule(this.m_eventInfoBindSource.No);
					break;
				}
			}

			// With a fresh event bound, No is 0, so a later Regist press inserts rather than
			// updates.
			this.m_eventInfoBindSource = new EventInfo();
			this.UpdateInfo();
			this.grpDetail.IsEnabled = false;
			this.btnCopy.IsEnabled = false;
			this.btnDelete.IsEnabled = false;
		}

		private void btnCopy_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			this.EventCopy();

		}

		/// <summary>
		/// Pastes the snapshot into the bound event under the bound event's own No. The time is
		/// kept only when both numbers match; otherwise it is reset to midnight. Nothing is stored
		/// until Regist is pressed.
		/// </summary>
		private void btnPaste_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			EventInfo info = new EventInfo();

			// 同番号なら時刻をそのままに
			if (this.m_eventInfoBindSource.No == this.m_eventInfoCopyBuf.No)
			{
				info.CopyParameter(this.m_eventInfoCopyBuf, this.m_eventInfoBindSource.No, this.m_eventInfoCopyBuf.Name, this.m_eventInfoCopyBuf.Time);
			}
			else
			{
				info.CopyParameter(this.m_eventInfoCopyBuf, this.m_eventInfoBindSource.No, this.m_eventInfoCopyBuf.Name, "00:00:00");
			}
			// Any weekday of the pasted event that clashes at the target time is cleared by
			// UpdateInfo in the next step.
			this.m_eventInfoBindSource = info;

			this.UpdateInfo();
			
		}


		/// <summary>
		/// Pulls the time from the input control into the bound event. UpdateInfo then re-checks
		/// the weekday clashes, because the set of clashing days depends on the time.
		/// </summary>
		private void timeInput_ChangeParameterEvent(String arg1, Int32 arg2)
		{
			this.m_eventInfoBindSource.Time = this.timeInput.GetTime();
			this.UpdateInfo();
		}

		/// <summary>
		/// The temporary copy, made with No 0 and a midnight time, is replaced at once by
		/// SelectEvent whenever the number is found. Copy and Delete are enabled even when it is
		/// not found.
		/// </summary>
		private void OnReceiveListSelectionChanged(int hour, short no)
		{
			foreach (EventInfo info in this.m_eventInfoBuf)
			{
				if (info.No == no)
				{
					this.m_eventInfoBindSource = new EventInfo();
					this.m_eventInfoBindSource.CopyParameter(info, 0, info.Name, "00:00:00");
					this.UpdateInfo();

					break;
				}
			}
			this.SelectEvent(no);
			this.btnCopy.IsEnabled = true;
			this.btnDelete.IsEnabled = true;
		}

		/// <summary>
		/// Same effect as the Copy button.
		/// </summary>
		private void OnReceiveCopyMessage(int hour, short no)
		{
			this.EventCopy();
		}

		/// <summary>
		/// Resetting the index to -1 keeps this list from holding a selection. The second
		/// SelectionChanged that this raises finds -1 already set.
		/// </summary>
		private void listWeeklySchedule_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			this.listWeeklySchedule.SelectedIndex = -1;
		}

		/// <summary>
		/// Fills captions by language key; keys that are not listed are ignored. A value used as
		/// Text or CopyHeader is cast to String and throws if it holds anything else. Null input
		/// changes nothing, not even LngData.
		/// </summary>
		public void InitLanguage(Dictionary.LanguageData lngData)
		{
			if (lngData != null)
			{
				// The value for each key is found by its index in the sorted list, via IndexOfKey
				// and then GetByIndex.
				foreach (int index in lngData.LngList.GetKeyList())
				{
					switch (index)
					{
						case 60105:
							this.tbSourceNo.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;

						case 60107:
							this.grpPagingNo.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;

						case 60113:
							this.grpDetail.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;

						case 60114:
							this.tbName.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;

						case 60115:
							this.grpTime.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;

						case 60116:
							this.grpDay.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;

						// Each weekday key labels both the checkbox in the detail form and the
						// column heading of the weekly grid.
						case 60117:
							this.chkSunday.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							this.tbSunday.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;

						case 60118:
							this.chkMonday.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							this.tbMonday.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;

						case 60119:
							this.chkTuesday.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							this.tbTuesday.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;

						case 60120:
							this.chkWednesday.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							this.tbWednesday.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;

						case 60121:
							this.chkThursday.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							this.tbThursday.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;

						case 60122:
							this.chkFriday.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							this.tbFriday.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;

						case 60123:
							this.chkSaturday.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							this.tbSaturday.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;

						case 60124:
							this.chkExtCtrl.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;

						case 60125:
							this.grpWeeklySchedule.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;

						case 60126:
							this.tbHour.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;

						// One caption serves the Copy button and the copy entry of all 24 hour
						// rows.
						case 60151:
							this.btnCopy.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							this.schedule00.CopyHeader = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							this.schedule01.CopyHeader = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							this.schedule02.CopyHeader = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							this.schedule03.CopyHeader = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							this.schedule04.CopyHeader = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							this.schedule05.CopyHeader = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							this.schedule06.CopyHeader = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							this.schedule07.CopyHeader = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							this.schedule08.CopyHeader = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							this.schedule09.CopyHeader = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							this.schedule10.CopyHeader = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							this.schedule11.CopyHeader = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							this.schedule12.CopyHeader = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							this.schedule13.CopyHeader = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							this.schedule14.CopyHeader = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							this.schedule15.CopyHeader = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							this.schedule16.CopyHeader = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							this.schedule17.CopyHeader = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							this.schedule18.CopyHeader = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							this.schedule19.CopyHeader = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							this.schedule20.CopyHeader = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							this.schedule21.CopyHeader = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							this.schedule22.CopyHeader = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							this.schedule23.CopyHeader = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;

						case 60152:
							this.btnPaste.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;

						case 60153:
							this.btnDelete.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;

						case 60154:
							this.btnRegist.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;

						case 60155:
							this.btnNew.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;

						// These keys are matched but nothing is done with them.
						case 60106:
							break;

						case 60108:
							break;

						case 60109:
							break;

						case 60110:
							break;

						case 60111:
							break;

						case 60112:
							break;
					}
				}

				// Kept for btnNew_Click, which passes it to the add dialog.
				this.LngData = lngData;
			}
		}

		/// <summary>
		/// Binds a copy of the first list entry, or an empty event with No 0 when the list is
		/// empty, and then selects it. With No 0 nothing matches, so the detail group keeps its
		/// current enabled state.
		/// </summary>
		public void Initialization()
		{
			this.m_eventInfoBindSource = new EventInfo();

			if (0 < this.m_eventInfoBuf.Count)
			{
				this.m_eventInfoBindSource.CopyParameter(this.m_eventInfoBuf.ElementAt(0), this.m_eventInfoBuf.ElementAt(0).No, this.m_eventInfoBuf.ElementAt(0).Name, this.m_eventInfoBuf.ElementAt(0).Time);
			}

			this.UpdateInfo();

			// SelectEvent binds yet another copy of the same entry and highlights it in the hour
			// rows.
			this.SelectEvent(this.m_eventInfoBindSource.No);
			
		}

        /// <summary>
        /// Turns one TimeEvent row into a list entry and hour-row items. It returns false, adding
        /// nothing, when the list is full, when schedule_id belongs to another schedule, or when
        /// the local number falls outside 1 to 64. It does not check for a No that is already
        /// present.
        /// </summary>
        public bool AddEventData(DataRow data)
        {
            if (64 > this.m_eventInfoBuf.Count)
			{
				// For example, ScheduleNo 3 gives an offset of 128, so event_no 130 becomes local
				// No 2.
				short eventNoOffset = (short)(64 * (this.ScheduleNo - 1));
				// These unboxing casts need schedule_id stored as byte and event_no stored as
				// short; any other column type throws InvalidCastException.
				if ((byte)data["schedule_id"] == (byte)this.ScheduleNo)
				{
					short localNo = (short)((short)data["event_no"] - eventNoOffset);
					if ((0 < localNo) && (localNo <= 64))
					{
						EventInfo info = new EventInfo();
						ObservableCollection<string> strs = new ObservableCollection<string>();

						info.No = localNo;
						info.Name = data["schedule_name"].ToString();
						info.Time = data["event_time"].ToString();

						// Splits the day string on '+'. "SUN+WED" yields SUN and WED, and a
						// trailing '+' leaves no empty token. An empty token from "++" matches no
						// case below and is ignored.
						string str = data["day_of_week"].ToString();
						int plusIndex;
						while ((plusIndex = str.IndexOf("+")) != -1)
						{
							strs.Add(str.Substring(0, plusIndex));
							str = str.Substring(plusIndex + 1);
						}
						if (0 < str.Length)
						{
							strs.Add(str);
						}

						foreach (string token in strs)
						{
							// The comparison ignores case, and unknown tokens set no day.
							switch (token.ToUpper())
							{
								case "SUN":
									info.Sunday = true;
									break;

								case "MON":
									info.Monday = true;
									break;

								case "TUE":
									info.Tuesday = true;
									break;

								case "WED":
									info.Wednesday = true;
									break;

								case "THU":
									info.Thursday = true;
									break;

								case "FRI":
									info.Friday = true;
									break;

								case "SAT":
									info.Saturday = true;
									break;
							}
						}
						// A pag value outside 0 to 192 is dropped by SetEventPagParameter, so that
						// slot keeps the empty string set by the constructor.
						info.SetEventPagParameter(1, (short)data["event_pag_id1"]);
						info.SetEventPagParameter(2, (short)data["event_pag_id2"]);
						info.SetEventPagParameter(3, (short)data["event_pag_id3"]);
						info.SetEventPagParameter(4, (short)data["event_pag_id4"]);
						info.SetEventPagParameter(5, (short)data["event_pag_id5"]);
						info.SetEventPagParameter(6, (short)data["event_pag_id6"]);
						info.SetEventPagParameter(7, (short)data["event_pag_id7"]);
						info.SetEventPagParameter(8, (short)data["event_pag_id8"]);
						info.SetEventPagParameter(9, (short)data["event_pag_id9"]);
						info.SetEventPagParameter(10, (short)data["event_pag_id10"]);
						// Unboxing again, so these columns must hold bool and byte exactly.
						info.EnableCtrl = (bool)data["is_enable_ctrl"];
						info.SignalNo = (byte)data["event_sig_no"];

						this.m_eventInfoBuf.Add(info);

						// Each event loaded here also appears in every hour row, just as a
						// registered one does.
						this.AddDataForWeeklySchedule(info.No, info.Name, info.Time,
							info.Sunday, info.Monday, info.Tuesday, info.Wednesday, info.Thursday, info.Friday, info.Saturday);

						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Empties the list and the hour rows only. Rows in DB.TimeEvent are left as they are.
		/// </summary>
		public void ClearEventData()
		{
			// The hour rows hold their own copies, so the events leave them as well.
			foreach (EventInfo info in this.m_eventInfoBuf)
			{
				this.DeleteDataOfWeeklySchedule(info.No);
			}
			this.m_eventInfoBuf.Clear();
		}

		#region レイアウト設定
		/// <summary>
		/// Refreshes the whole form from m_eventInfoBindSource. Many handlers call it after they
		/// replace or change that object.
		/// </summary>
		private void UpdateInfo()
		{
			// Regist is disabled once 64 events are loaded. This also applies when the bound event
			// is an existing one.
			if (this.m_eventInfoBuf.Count < 64)
			{
				this.btnRegist.IsEnabled = true;
			}
			else
			{
				this.btnRegist.IsEnabled = false;
			}


			// Colors are reset first, so red marks from an earlier pass disappear before the
			// current clashes are painted.
			this.SetDefaultDayColor();
			// EventEnable is false only while the time is set from code here, and it is raised
			// again right after.
			this.timeInput.EventEnable = false;
			this.timeInput.SelectTime(this.m_eventInfoBindSource.Time);
			this.timeInput.EventEnable = true;

			this.UpdateDayOfWeekSelection();

			// Reassigned because the bound object is replaced rather than edited in most handlers.
			this.stackEventInfo.DataContext = this.m_eventInfoBindSource;

			// The property setters raise no change notice of their own, so this call is what makes
			// the bindings re-read every field.
			this.m_eventInfoBindSource.UpdateAllProperty();

			// Each of the 24 rows redraws its list.
			this.schedule00.UpdateList();
			this.schedule01.UpdateList();
			this.schedule02.UpdateList();
			this.schedule03.UpdateList();
			this.schedule04.UpdateList();
			this.schedule05.UpdateList();
			this.schedule06.UpdateList();
			this.schedule07.UpdateList();
			this.schedule08.UpdateList();
			this.schedule09.UpdateList();
			this.schedule10.UpdateList();
			this.schedule11.UpdateList();
			this.schedule12.UpdateList();
			this.schedule13.UpdateList();
			this.schedule14.UpdateList();
			this.schedule15.UpdateList();
			this.schedule16.UpdateList();
			this.schedule17.UpdateList();
			this.schedule18.UpdateList();
			this.schedule19.UpdateList();
			this.schedule20.UpdateList();
			this.schedule21.UpdateList();
			this.schedule22.UpdateList();
			this.schedule23.UpdateList();
		}

		/// <summary>
		/// Allows a weekday only if no other event at exactly the same time already uses it. A
		/// bound day that clashes is cleared and painted red, and its box stays disabled.
		/// </summary>
		private void UpdateDayOfWeekSelection()
		{
			this.chkSunday.IsEnabled = false;
			this.chkMonday.IsEnabled = false;
			this.chkTuesday.IsEnabled = false;
			this.chkWednesday.IsEnabled = false;
			this.chkThursday.IsEnabled = false;
			this.chkFriday.IsEnabled = false;
			this.chkSaturday.IsEnabled = false;

			// Red marks only the days that this pass has just unticked. A clashing day that was
			// not ticked is disabled but keeps the black reset color.
			var brush = new SolidColorBrush(Colors.Red);

			// For example, another event at 08:00:00 on Monday and Friday gives 32 | 2 = 34.
			// Monday and Friday are then disabled here, and Monday is cleared and turned red if
			// the bound event had it.
			uint value = GetFreeDate(this.m_eventInfoBindSource.Time);
			if ((value & 64u) == 64u)
			{
				if (this.m_eventInfoBindSource.Sunday == true)
				{
					// Only the bound copy changes. The list and table keep the old days until
					// registration.
					this.m_eventInfoBindSource.Sunday = false;
					this.chkSunday.Foreground = brush;
				}
			}
			else
			{
				this.chkSunday.IsEnabled = true;
			}

			if ((value & 32u) == 32u)
			{
				if (this.m_eventInfoBindSource.Monday == true)
				{
					this.m_eventInfoBindSource.Monday = false;
					this.chkMonday.Foreground = brush;
				}
			}
			else
			{
				this.chkMonday.IsEnabled = true;
			}

			if ((value & 16u) == 16u)
			{
				if (this.m_eventInfoBindSource.Tuesday == true)
				{
					this.m_eventInfoBindSource.Tuesday = false;
					this.chkTuesday.Foreground = brush;
				}
			}
			else
			{
				this.chkTuesday.IsEnabled = true;
			}

			if ((value & 8u) == 8u)
			{
				if (this.m_eventInfoBindSource.Wednesday == true)
				{
					this.m_eventInfoBindSource.Wednesday = false;
					this.chkWednesday.Foreground = brush;
				}
			}
			else
			{
				this.chkWednesday.IsEnabled = true;
			}

			if ((value & 4u) == 4u)
			{
				if (this.m_eventInfoBindSource.Thursday == true)
				{
					this.m_eventInfoBindSource.Thursday = false;
					this.chkThursday.Foreground = brush;
				}
			}
			else
			{
				this.chkThursday.IsEnabled = true;
			}

			if ((value & 2u) == 2u)
			{
				if (this.m_eventInfoBindSource.Friday == true)
				{
					this.m_eventInfoBindSource.Friday = false;
					this.chkFriday.Foreground = brush;
				}
			}
			else
			{
				chkFriday.IsEnabled = true;
			}

			if ((value & 1u) == 1u)
			{
				if (this.m_eventInfoBindSource.Saturday == true)
				{
					this.m_eventInfoBindSource.Saturday = false;
					this.chkSaturday.Foreground = brush;
				}
			}
			else
			{
				this.chkSaturday.IsEnabled = true;
			}
		}

		/// <summary>
		/// Resets the weekday checkbox text to black so that a later pass can mark fresh clashes.
		/// </summary>
		private void SetDefaultDayColor()
		{
			var brush = new SolidColorBrush(Colors.Black);
			this.chkSunday.Foreground = brush;
			this.chkMonday.Foreground = brush;
			this.chkTuesday.Foreground = brush;
			this.chkWednesday.Foreground = brush;
			this.chkThursday.Foreground = brush;
			this.chkFriday.Foreground = brush;
			this.chkSaturday.Foreground = brush;
		}

		/// <summary>
		/// Binds a copy of the list entry with the given number and enables the detail group. It
		/// then asks every hour row to select that number. When no entry matches, nothing changes.
		/// </summary>
		private void SelectEvent(short no)
		{
			foreach (EventInfo info in this.m_eventInfoBuf)
			{
				if (info.No == no)
				{
				  // Edits go to this copy, so the list entry stays unchanged until
				  // EventRegistration copies it back.
				  EventInfo info2 = new EventInfo();
					info2.CopyParameter(info, info.No, info.Name, info.Time);
					this.m_eventInfoBindSource = info2;
					this.grpDetail.IsEnabled = true;

					this.UpdateInfo();

					this.schedule00.SelectItemByNo(no);
					this.schedule01.SelectItemByNo(no);
					this.schedule02.SelectItemByNo(no);
					this.schedule03.SelectItemByNo(no);
					this.schedule04.SelectItemByNo(no);
					this.schedule05.SelectItemByNo(no);
					this.schedule06.SelectItemByNo(no);
					this.schedule07.SelectItemByNo(no);
					this.schedule08.SelectItemByNo(no);
					this.schedule09.SelectItemByNo(no);
					this.schedule10.SelectItemByNo(no);
					this.schedule11.SelectItemByNo(no);
					this.schedule12.SelectItemByNo(no);
					this.schedule13.SelectItemByNo(no);
					this.schedule14.SelectItemByNo(no);
					this.schedule15.SelectItemByNo(no);
					this.schedule16.SelectItemByNo(no);
					this.schedule17.SelectItemByNo(no);
					this.schedule18.SelectItemByNo(no);
					this.schedule19.SelectItemByNo(no);
					this.schedule20.SelectItemByNo(no);
					this.schedule21.SelectItemByNo(no);
					this.schedule22.SelectItemByNo(no);
					this.schedule23.SelectItemByNo(no);

					break;
				}
			}
		}

		#endregion
		/// <summary>
		/// Writes the bound event back. When its No is already in the list, the list entry and any
		/// matching TimeEvent row are rewritten. When it is not and fewer than 64 events exist, the
		/// event gets the lowest free number and a new row is added. Both paths end by putting the
		/// event in the hour rows and rebinding it from the list.
		/// </summary>
		private void EventRegistration()
		{
			// Cleared when the update path runs, so that the insert step is skipped.
			bool isInsert = true;

			// 既存
				foreach (EventInfo info in this.m_eventInfoBuf)
				{
					//既存リストチェック
					if (info.No == this.m_eventInfoBindSource.No)
					{
						// The old hour-row items are removed first; the new values are added back
						// once both paths are done.
						this.DeleteDataOfWeeklySchedule(info.No);
						info.CopyParameter(this.m_eventInfoBindSource, this.m_eventInfoBindSource.No, this.m_eventInfoBindSource.Name, this.m_eventInfoBindSource.Time);

						// Finds the table row by the global event number, for example (2 - 1) * 64
						// + 5 = 69.
						DataRow[] rows = this.DB.TimeEvent.Select("system_name = '" + EscapeFilterValue(this.SystemName) + "' and id = " + this.ID + " and event_no = " + ((this.ScheduleNo - 1) * 64 + this.m_eventInfoBindSource.No));
						// If no table row exists, only the list entry is updated.
						if (rows.Count() != 0)
						{
							DataRow row = rows.ElementAt(0);
							row["event_no"] = (short)((this.ScheduleNo - 1) * 64 + this.m_eventInfoBindSource.No);
							row["schedule_id"] = this.ScheduleNo.ToString();
							row["event_time"] = this.m_eventInfoBindSource.Time;

							// 文字列に曜日を追加
							string day = "";
							// Builds the same '+'-joined form that AddEventData parses. Sunday and
							// Wednesday give "SUN+WED+", which is trimmed to "SUN+WED". No days
							// gives an empty string.
							if (this.m_eventInfoBindSource.Sunday)
							{
								day += "SUN+";
							}
							if (this.m_eventInfoBindSource.Monday)
							{
								day += "MON+";
							}
							if (this.m_eventInfoBindSource.Tuesday)
							{
								day += "TUE+";
							}
							if (this.m_eventInfoBindSource.Wednesday)
							{
								day += "WED+";
							}
							if (this.m_eventInfoBindSource.Thursday)
							{
								day += "THU+";
							}
							if (this.m_eventInfoBindSource.Friday)
							{
								day += "FRI+";
							}
							if (this.m_eventInfoBindSource.Saturday)
							{
								day += "SAT+";
							}

							// 一番最後の文字を消す
							if (day.EndsWith("+"))
							{
								day = day.Substring(0, day.Length - 1);
							}
							row["day_of_week"] = day;

							row["day"] = "";
							// GetEventPagParameter returns -1 for a slot that is empty, is not a
							// number, or lies outside 0 to 192, so -1 is what gets stored in those
							// cases.
							row["event_pag_id1"] = this.m_eventInfoBindSource.GetEventPagParameter(1);
							row["event_pag_id2"] = this.m_eventInfoBindSource.GetEventPagParameter(2);
							row["event_pag_id3"] = this.m_eventInfoBindSource.GetEventPagParameter(3);
							row["event_pag_id4"] = this.m_eventInfoBindSource.GetEventPagParameter(4);
							row["event_pag_id5"] = this.m_eventInfoBindSource.GetEventPagParameter(5);
							row["event_pag_id6"] = this.m_eventInfoBindSource.GetEventPagParameter(6);
							row["event_pag_id7"] = this.m_eventInfoBindSource.GetEventPagParameter(7);
							row["event_pag_id8"] = this.m_eventInfoBindSource.GetEventPagParameter(8);
							row["event_pag_id9"] = this.m_eventInfoBindSource.GetEventPagParameter(9);
							row["event_pag_id10"] = this.m_eventInfoBindSource.GetEventPagParameter(10);
							row["event_sig_no"] = this.m_eventInfoBindSource.SignalNo;
							row["is_enable_ctrl"] = this.m_eventInfoBindSource.EnableCtrl;
							row["schedule_name"] = this.m_eventInfoBindSource.Name;
						}

						isInsert = false;
						break;
					}
				}

			 // 新規
				if (isInsert && (this.m_eventInfoBuf.Count < 64))
				{
					// Fills the lowest gap, so after a deletion the new event reuses the freed
					// number.
					short no = this.GetFreeEventNo();
					if (no != 0)
					{
						this.m_eventInfoBindSource.No = no;
						EventInfo info2 = new EventInfo();
						info2.CopyParameter(this.m_eventInfoBindSource, this.m_eventInfoBindSource.No, this.m_eventInfoBindSource.Name, this.m_eventInfoBindSource.Time);

						this.m_eventInfoBuf.Add(info2);

						if (0 < this.m_eventInfoBindSource.No)
						{
							// NewRow only creates the row against the table's schema; the row
							// joins the table when Rows.Add runs below.
							DataRow row = this.DB.TimeEvent.NewRow();

							row["id"] = this.ID;
							// The key joins the system name, the ID padded to three digits, and
							// the global event number padded to four. For example, "S", ID 5,
							// schedule 2 and No 3 give "S_005_0067".
							row["pk"] = this.SystemName + '_' + this.ID.ToString("000") + "_" + ((this.ScheduleNo - 1) * 64 + this.m_eventInfoBindSource.No).ToString("0000");
							row["system_name"] = this.SystemName;
							row["event_no"] = (short)((this.ScheduleNo - 1) * 64 + this.m_eventInfoBindSource.No);
							row["schedule_id"] = this.ScheduleNo.ToString();
							row["event_time"] = this.m_eventInfoBindSource.Time;

							// 文字列に曜日を追加
							string day = "";
							if (this.m_eventInfoBindSource.Sunday)
							{
								day += "SUN+";
							}
							if (this.m_eventInfoBindSource.Monday)
							{
								day += "MON+";
							}
							if (this.m_eventInfoBindSource.Tuesday)
							{
								day += "TUE+";
							}
							if (this.m_eventInfoBindSource.Wednesday)
							{
								day += "WED+";
							}
							if (this.m_eventInfoBindSource.Thursday)
							{
								day += "THU+";
							}
							if (this.m_eventInfoBindSource.Friday)
							{
								day += "FRI+";
							}
							if (this.m_eventInfoBindSource.Saturday)
							{
								day += "SAT+";
							}

							// 一番最後の文字を消す
							if (day.EndsWith("+"))
							{
								day = day.Substring(0, day.Length - 1);
							}
							row["day_of_week"] = day;

							row["day"] = "";
							row["event_pag_id1"] = this.m_eventInfoBindSource.GetEventPagParameter(1);
							row["event_pag_id2"] = this.m_eventInfoBindSource.GetEventPagParameter(2);
							row["event_pag_id3"] = this.m_eventInfoBindSource.GetEventPagParameter(3);
							row["event_pag_id4"] = this.m_eventInfoBindSource.GetEventPagParameter(4);
							row["event_pag_id5"] = this.m_eventInfoBindSource.GetEventPagParameter(5);
							row["event_pag_id6"] = this.m_eventInfoBindSource.GetEventPagParameter(6);
							row["event_pag_id7"] = this.m_eventInfoBindSource.GetEventPagParameter(7);
							row["event_pag_id8"] = this.m_eventInfoBindSource.GetEventPagParameter(8);
							row["event_pag_id9"] = this.m_eventInfoBindSource.GetEventPagParameter(9);
							row["event_pag_id10"] = this.m_eventInfoBindSource.GetEventPagParameter(10);
							row["event_sig_no"] = this.m_eventInfoBindSource.SignalNo;
							row["is_enable_ctrl"] = this.m_eventInfoBindSource.EnableCtrl;
							row["schedule_name"] = this.m_eventInfoBindSource.Name;

							this.DB.TimeEvent.Rows.Add(row);
						}
					}
				}

			// When the insert step was skipped because the list was full, No is still 0, so
			// nothing is added to the hour rows.
			if (0 < this.m_eventInfoBindSource.No)
			{
				this.AddDataForWeeklySchedule(this.m_eventInfoBindSource.No, this.m_eventInfoBindSource.Name, this.m_eventInfoBindSource.Time,
					this.m_eventInfoBindSource.Sunday, this.m_eventInfoBindSource.Monday, this.m_eventInfoBindSource.Tuesday, this.m_eventInfoBindSource.Wednesday,
					this.m_eventInfoBindSource.Thursday, this.m_eventInfoBindSource.Friday, this.m_eventInfoBindSource.Saturday);
			}

			// Rebinding from the list shows what was actually stored. If no entry has this No, the
			// form stays as it is.
			this.SelectEvent(this.m_eventInfoBindSource.No);

		}

		/// <summary>
		/// Takes an independent snapshot of the bound event, keeping its No, name and time, and
		/// enables Paste.
		/// </summary>
		private void EventCopy()
		{
			this.btnPaste.IsEnabled = true;
			EventInfo info = new EventInfo();
			info.CopyParameter(this.m_eventInfoBindSource, this.m_eventInfoBindSource.No, this.m_eventInfoBindSource.Name, this.m_eventInfoBindSource.Time);
			this.m_eventInfoCopyBuf = info;
		}

		/// <summary>
		/// Hands the same event to all 24 hour rows; what each row shows is decided inside the row
		/// control.
		/// </summary>
		private void AddDataForWeeklySchedule(short no, string name, string time, bool sun, bool mon, bool tue, bool wed, bool thu, bool fri, bool sat)
		{
			this.schedule00.AddData(no, name, time, sun, mon, tue, wed, thu, fri, sat);
			this.schedule01.AddData(no, name, time, sun, mon, tue, wed, thu, fri, sat);
			this.schedule02.AddData(no, name, time, sun, mon, tue, wed, thu, fri, sat);
			this.schedule03.AddData(no, name, time, sun, mon, tue, wed, thu, fri, sat);
			this.schedule04.AddData(no, name, time, sun, mon, tue, wed, thu, fri, sat);
			this.schedule05.AddData(no, name, time, sun, mon, tue, wed, thu, fri, sat);
			this.schedule06.AddData(no, name, time, sun, mon, tue, wed, thu, fri, sat);
			this.schedule07.AddData(no, name, time, sun, mon, tue, wed, thu, fri, sat);
			this.schedule08.AddData(no, name, time, sun, mon, tue, wed, thu, fri, sat);
			this.schedule09.AddData(no, name, time, sun, mon, tue, wed, thu, fri, sat);
			this.schedule10.AddData(no, name, time, sun, mon, tue, wed, thu, fri, sat);
			this.schedule11.AddData(no, name, time, sun, mon, tue, wed, thu, fri, sat);
			this.schedule12.AddData(no, name, time, sun, mon, tue, wed, thu, fri, sat);
			this.schedule13.AddData(no, name, time, sun, mon, tue, wed, thu, fri, sat);
			this.schedule14.AddData(no, name, time, sun, mon, tue, wed, thu, fri, sat);
			this.schedule15.AddData(no, name, time, sun, mon, tue, wed, thu, fri, sat);
			this.schedule16.AddData(no, name, time, sun, mon, tue, wed, thu, fri, sat);
			this.schedule17.AddData(no, name, time, sun, mon, tue, wed, thu, fri, sat);
			this.schedule18.AddData(no, name, time, sun, mon, tue, wed, thu, fri, sat);
			this.schedule19.AddData(no, name, time, sun, mon, tue, wed, thu, fri, sat);
			this.schedule20.AddData(no, name, time, sun, mon, tue, wed, thu, fri, sat);
			this.schedule21.AddData(no, name, time, sun, mon, tue, wed, thu, fri, sat);
			this.schedule22.AddData(no, name, time, sun, mon, tue, wed, thu, fri, sat);
			this.schedule23.AddData(no, name, time, sun, mon, tue, wed, thu, fri, sat);
		}

		/// <summary>
		/// Removes the given number from all 24 hour rows.
		/// </summary>
		private void DeleteDataOfWeeklySchedule(short no)
		{
			this.schedule00.DeleteData(no);
			this.schedule01.DeleteData(no);
			this.schedule02.DeleteData(no);
			this.schedule03.DeleteData(no);
			this.schedule04.DeleteData(no);
			this.schedule05.DeleteData(no);
			this.schedule06.DeleteData(no);
			this.schedule07.DeleteData(no);
			this.schedule08.DeleteData(no);
			this.schedule09.DeleteData(no);
			this.schedule10.DeleteData(no);
			this.schedule11.DeleteData(no);
			this.schedule12.DeleteData(no);
			this.schedule13.DeleteData(no);
			this.schedule14.DeleteData(no);
			this.schedule15.DeleteData(no);
			this.schedule16.DeleteData(no);
			this.schedule17.DeleteData(no);
			this.schedule18.DeleteData(no);
			this.schedule19.DeleteData(no);
			this.schedule20.DeleteData(no);
			this.schedule21.DeleteData(no);
			this.schedule22.DeleteData(no);
			this.schedule23.DeleteData(no);
		}

		/// <summary>
		/// Returns the lowest positive number that no list entry uses, or 1 for an empty list. The
		/// walk relies on the numbers being distinct.
		/// </summary>
		private short GetFreeEventNo()
		{
			if (this.m_eventInfoBuf.Count == 0)
			{
				return 1;
			}

			// The numbers are copied into an array so that they can be sorted without reordering
			// the bound list.
			short[] used = new short[this.m_eventInfoBuf.Count];
			int index = 0;
			foreach (EventInfo info in this.m_eventInfoBuf)
			{
				used[index] = info.No;
				index++;
			}

			Array.Sort(used);

			// For example, sorted numbers 1, 2, 4 give 3 at the first mismatch, and 1, 2, 3 run
			// out and give 4.
			int candidate = 1;
			foreach (short no in used)
			{
				if (no != candidate)
				{
					return (short)candidate;
				}
				candidate++;
			}
			return (short)candidate;
		}

		/// <summary>
		/// Returns a mask of the weekdays taken by other events at the same time: Sunday is 64,
		/// then Monday 32, and so on down to Saturday at 1. The bound event is skipped, so it never
		/// clashes with itself.
		/// </summary>
		private uint GetFreeDate(string time)
		{
			uint value = 0u;
			foreach (EventInfo info in this.m_eventInfoBuf)
			{
				// Times are compared as text, so "8:00:00" and "08:00:00" count as different
				// times.
				if (info.Time == time && info.No != this.m_eventInfoBindSource.No)
				{
					if (info.Sunday)
					{
						value |= 64u;
					}
					if (info.Monday)
					{
						value |= 32u;
					}
					if (info.Tuesday)
					{
						value |= 16u;
					}
					if (info.Wednesday)
					{
						value |= 8u;
					}
					if (info.Thursday)
					{
						value |= 4u;
					}
					if (info.Friday)
					{
						value |= 2u;
					}
					if (info.Saturday)
					{
						value |= 1u;
					}
				}
			}
			return value;
		}

		/// <summary>
		/// Doubles each single quote, so "A'B" becomes "A''B" and stays inside the quoted filter
		/// literal. Null is returned as null.
		/// </summary>
		private static string EscapeFilterValue(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// One editable event: number, time, name, weekdays, ten pag slots held as text, signal
		/// number and control flag. The setters raise no change notice themselves;
		/// UpdateAllProperty raises them all at once.
		/// </summary>
		public class EventInfo : INotifyPropertyChanged
		{
			/// <summary>
			/// Upper bound for the slot index used by GetEventPagParameter and
			/// SetEventPagParameter, so valid indexes are 1 to 10.
			/// </summary>
			private short MaxEventPagSize = 10;

			private string _name;

			/// <summary>
			/// Starts with No 0, which the panel treats as not yet registered, a midnight time, no
			/// days, empty pag slots and SignalNo 1.
			/// </summary>
			public EventInfo()
			{
				this.No = 0;
				this.Time = "00:00:00";
				this.Name = "";

				// 曜日
				this.Sunday = false;
				this.Monday = false;
				this.Tuesday = false;
				this.Wednesday = false;
				this.Thursday = false;
				this.Friday = false;
				this.Saturday = false;

				this.SignalNo = 1;
				this.Pag1 = "";
				this.Pag2 = "";
				this.Pag3 = "";
				this.Pag4 = "";
				this.Pag5 = "";
				this.Pag6 = "";
				this.Pag7 = "";
				this.Pag8 = "";
				this.Pag9 = "";
				this.Pag10 = "";

				this.EnableCtrl = false;
			}

			#region EventHandlerの実装
			public event PropertyChangedEventHandler PropertyChanged;

			protected void OnPropertyChanged(string propertyName)
			{
				if (PropertyChanged != null)
				{
					PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
				}
			}
			#endregion

			#region プロパティ
			/// <summary>
			/// The local number, 1 to 64 once stored. 0 marks an event that is not in the list yet.
			/// </summary>
			public short No
			{
				get;
				set;
			}
			/// <summary>
			/// Kept as text, for example "00:00:00". Clash checks compare this text directly.
			/// </summary>
			public string Time
			{
				get;
				set;
			}
			/// <summary>
			/// The stored name is whatever CommonFunctions.CheckWideString returns for the assigned
			/// value, not necessarily the value itself.
			/// </summary>
			public string Name
			{
				get
				{
					return this._name;
				}
				set
				{
					CommonFunctions cf = new CommonFunctions();
					string str = cf.CheckWideString(value);
					_name = str;
				}
			}
			public bool Sunday
			{
				get;
				set;
			}
			public bool Monday
			{
				get;
				set;
			}
			public bool Tuesday
			{
				get;
				set;
			}
			public bool Wednesday
			{
				get;
				set;
			}
			public bool Thursday
			{
				get;
				set;
			}
			public bool Friday
			{
				get;
				set;
			}
			public bool Saturday
			{
				get;
				set;
			}
			/// <summary>
			/// Slot text as typed. Only numbers from 0 to 192 survive GetEventPagParameter; any
			/// other text reads back as -1.
			/// </summary>
			public string Pag1
			{
				get;
				set;
			}
			public string Pag2
			{
				get;
				set;
			}
			public string Pag3
			{
				get;
				set;
			}
			public string Pag4
			{
				get;
				set;
			}
			public string Pag5
			{
				get;
				set;
			}
			public string Pag6
			{
				get;
				set;
			}
			public string Pag7
			{
				get;
				set;
			}
			public string Pag8
			{
				get;
				set;
			}
			public string Pag9
			{
				get;
				set;
			}
			public string Pag10
			{
				get;
				set;
			}
			/// <summary>
			/// Saved in the event_sig_no column and read back from it as a byte.
			/// </summary>
			public byte SignalNo
			{
				get;
				set;
			}
			/// <summary>
			/// Saved in the is_enable_ctrl column.
			/// </summary>
			public bool EnableCtrl
			{
				get;
				set;
			}
            #endregion

			/// <summary>
			/// Copies every field of info, but takes No, Name and Time from the arguments. This
			/// lets callers renumber an event or reset its time in the same step. Name goes through
			/// the Name setter and its CheckWideString pass.
			/// </summary>
			public void CopyParameter(EventInfo info, short newNo, string newName, string newTime)
			{
				this.Name = newName;
				this.No = newNo;
				this.Time = newTime;
				this.Sunday = info.Sunday;
				this.Monday = info.Monday;
				this.Tuesday = info.Tuesday;
				this.Wednesday = info.Wednesday;
				this.Thursday = info.Thursday;
				this.Friday = info.Friday;
				this.Saturday = info.Saturday;
				this.Pag1 = info.Pag1;
				this.Pag2 = info.Pag2;
				this.Pag3 = info.Pag3;
				this.Pag4 = info.Pag4;
				this.Pag5 = info.Pag5;
				this.Pag6 = info.Pag6;
				this.Pag7 = info.Pag7;
				this.Pag8 = info.Pag8;
				this.Pag9 = info.Pag9;
				this.Pag10 = info.Pag10;
				this.SignalNo = info.SignalNo;
				this.EnableCtrl = info.EnableCtrl;
			}

			/// <summary>
			/// Reads slot index 1 to 10 as a number. For example, "7" gives 7, while "", "abc" or
			/// "200" give -1, as does an index outside 1 to 10.
			/// </summary>
			public short GetEventPagParameter(short index)
			{
				if (0 < index && index <= this.MaxEventPagSize)
				{
					string temp;
					switch (index)
					{
						case 1:
							temp = this.Pag1;
							break;

						case 2:
							temp = this.Pag2;
							break;

						case 3:
							temp = this.Pag3;
							break;

						case 4:
							temp = this.Pag4;
							break;

						case 5:
							temp = this.Pag5;
							break;

						case 6:
							temp = this.Pag6;
							break;

						case 7:
							temp = this.Pag7;
							break;

						case 8:
							temp = this.Pag8;
							break;

						case 9:
							temp = this.Pag9;
							break;

						case 10:
							temp = this.Pag10;
							break;

						default:
							return -1;
					}

					short val;
					// TryParse fails on empty or non-numeric text, so those slots also yield -1.
					if ((short.TryParse(temp, out val)) && ((0 <= val) && (val <= 192)))
					{
						return val;
					}
				}

				return -1;
			}

			/// <summary>
			/// Writes the number as text into slot index 1 to 10. An out-of-range index or a number
			/// outside 0 to 192 is ignored, and the slot keeps its previous text.
			/// </summary>
			public void SetEventPagParameter(short index, short pagNo)
			{
				if (0 < index && index <= this.MaxEventPagSize)
				{
					if ((0 <= pagNo) && (pagNo <= 192))
					{
						switch (index)
						{
							case 1:
								this.Pag1 = pagNo.ToString();
								break;

							case 2:
								this.Pag2 = pagNo.ToString();
								break;

							case 3:
								this.Pag3 = pagNo.ToString();
								break;

							case 4:
								this.Pag4 = pagNo.ToString();
								break;

							case 5:
								this.Pag5 = pagNo.ToString();
								break;

							case 6:
								this.Pag6 = pagNo.ToString();
								break;

							case 7:
								this.Pag7 = pagNo.ToString();
								break;

							case 8:
								this.Pag8 = pagNo.ToString();
								break;

							case 9:
								this.Pag9 = pagNo.ToString();
								break;

							case 10:
								this.Pag10 = pagNo.ToString();
								break;
						}
					}
				}
			}

			#region BindingについてのUpdate
			/// <summary>
			/// Raises PropertyChanged for every property, so that each binding on the form re-reads
			/// its value after the panel has changed fields directly.
			/// </summary>
			public void UpdateAllProperty()
			{
				this.OnPropertyChanged("No");
				this.OnPropertyChanged("Time");
				this.OnPropertyChanged("Name");
				this.OnPropertyChanged("Sunday");
				this.OnPropertyChanged("Monday");
				this.OnPropertyChanged("Tuesday");
				this.OnPropertyChanged("Wednesday");
				this.OnPropertyChanged("Thursday");
				this.OnPropertyChanged("Friday");
				this.OnPropertyChanged("Saturday");
				this.OnPropertyChanged("Pag1");
				this.OnPropertyChanged("Pag2");
				this.OnPropertyChanged("Pag3");
				this.OnPropertyChanged("Pag4");
				this.OnPropertyChanged("Pag5");
				this.OnPropertyChanged("Pag6");
				this.OnPropertyChanged("Pag7");
				this.OnPropertyChanged("Pag8");
				this.OnPropertyChanged("Pag9");
				this.OnPropertyChanged("Pag10");
				this.OnPropertyChanged("SignalNo");
				this.OnPropertyChanged("EnableCtrl");
			}
			#endregion
		}
	}
}
