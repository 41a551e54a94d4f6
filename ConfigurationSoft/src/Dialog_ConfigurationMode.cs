/*
 * Hosts the configuration-mode main control, relays the messages its child controls send, and
 * builds the per-system data that control edits from the ConfigDataSet: SX-2000 pattern data
 * loaded from disk, N-8600MS unit settings, and SX-200IP registrations. InitConfigMode sets DB and
 * must run before any message that reloads data, because every loader reads this.DB. Within each
 * reload, SetSX2000Settings runs first because the N-8600MS and SX-200IP loaders look up names and
 * slots in SXInfo. Loaded objects are handed to ConfigModeMainCtrl after each reload, so both
 * share the same instances.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using System.Collections;
using ConfigurationSoft.Systems.N8000;
using ConfigurationSoft.Systems.SX2000;

namespace ConfigurationSoft
{
	/// <summary>
	/// Interaction logic for Dialog_ConfigurationMode.xaml
	/// </summary>
	public partial class Dialog_ConfigurationMode : System.Windows.Window
	{
		/// <summary>
		/// Subscribers added through m_dlgSendMessage are invoked with every kind/data pair from
		/// the system-function and menu controls. This happens before this window handles the pair
		/// itself.
		/// </summary>
		private Action<string, object> receive;
		public event Action<string, object> m_dlgSendMessage
		{
			add { receive += value; }
			remove { receive -= value; }
		}

		/// <summary>
		/// Set only by InitConfigMode. The loaders dereference it without a null check.
		/// </summary>
		public ConfigDataSet DB { get; set; }
		/// <summary>
		/// Keyed by the short "id" column of the N-8600MS or N-8610RM equipment row. The same
		/// instance is cleared and refilled on each reload.
		/// </summary>
		private SortedList<int, N8600MS> N8600MSInfo { get; set; }
		/// <summary>
		/// Cleared and refilled in place rather than replaced. The reference held by
		/// ConfigModeMainCtrl therefore sees each reload.
		/// </summary>
		private SX200IPManager SX200IPInfo { get; set; }
		/// <summary>
		/// Replaced by a new object on every SetSX2000Settings call. That is why it is reassigned
		/// to ConfigModeMainCtrl after each reload.
		/// </summary>
		private SXSystems SXInfo { get; set; }
		

		public Dialog_ConfigurationMode()
		{
			this.InitializeComponent();
			// The Action<object, object> constructor binds the (object, object) overload of
			// OnReceiveEvent. The two lines below bind the (string, object) overload.
			ConfigModeMainCtrl.m_dlgSendEvent += new Action<object, object>(OnReceiveEvent);
			ConfigModeMainCtrl.SystemFunctionSettingsCtrl.m_dlgSendMessage += new Action<string, object>(OnReceiveEvent);
			ConfigModeMainCtrl.MenuCtrl.m_dlgSendMessage += new Action<string, object>(OnReceiveEvent);
			ConfigModeMainCtrl.MenuCtrl.Owner = this;
			ConfigModeMainCtrl.ExternalSystemSetting_SX.Owner = this;
			ConfigModeMainCtrl.PatternSettings_IP.Owner = this;
			ConfigModeMainCtrl.RMSettingsCtrl_IP.Owner = this;
			this.N8600MSInfo = new SortedList<int, N8600MS>();
			this.SX200IPInfo = new SX200IPManager();
			this.SXInfo = new SXSystems();
			this.SXInfo.Systems = new SortedList<int, SXInterface>();
			// Eight empty entries keyed 1 to 8 let external-system lookups by id succeed before
			// any pattern data is loaded. SetSX2000Settings uses the same fallback.
			for (int i = 0; i < 8; i++)
				this.SXInfo.Systems.Add(i + 1, new SXInterface());
			
		}

		#region プロパティ

		public System.Windows.Visibility EmergMessageEnable
		{
			get { return ConfigModeMainCtrl.EmergMessageEnable; }
			set { ConfigModeMainCtrl.EmergMessageEnable = value; }
		}

		#endregion

		#region イベントの受信

		/// <summary>
		/// ConfigurationModeクラスのイベントの受信
		/// </summary>
		/// <param name="arg1">引数1</param>
		/// <param name="arg2">引数2</param>
		private void OnReceiveEvent(Object arg1, Object arg2)
		{
			// GetType is called on both arguments, so a null argument throws here. The kind is
			// then compared case-insensitively through ToUpper.
			Type tx1 = arg1.GetType();
			Type tx2 = arg2.GetType();
			if (tx1.Name == "String")
			{
				String text = (String)arg1;
				// arg2 must be a boxed bool or the cast throws. Setting DialogResult on a window
				// shown with ShowDialog closes it.
				if (text.ToUpper() == "ONCLOSE") this.DialogResult = (bool)arg2;
			}
		}

		/// <summary>
		/// ConfigurationModeクラスのイベントの受信
		/// </summary>
		/// <param name="kind">種別</param>
		/// <param name="data">値</param>
		private void OnReceiveEvent(string kind, object data)
		{
			// Forwarding happens before the switch, so subscribers also receive kinds this method
			// does not handle.
			if (receive != null) receive(kind, data);
			switch (kind.ToUpper())
			{
				case "OLDSYSTEMPASSWORD":
				case "CHANGESYSTEM_PASSWORD":
					ConfigModeMainCtrl.MenuCtrl.AuthSystemPassword = (string)data;
					break;
				// A system change reloads every data set for the new name and pushes SXInfo and
				// N8600MSInfo again. SX200IPInfo is not reassigned because it is the same instance
				// refilled in place.
				case "CHANGESYSTEM_SYSTEMNAME":

					ConfigModeMainCtrl.SystemName = (string)data;
					this.SetSX2000Settings((string)data);
					this.SetN8600MSSettings((string)data);
					this.SetSX200IPSettings((string)data);
					ConfigModeMainCtrl.N8600MSInfo = this.N8600MSInfo;
					ConfigModeMainCtrl.SXInfo = this.SXInfo;
					// The equipment list is refreshed here only when both tabs already show their
					// first page. Otherwise the tabs are moved back to page 0.
					if (ConfigModeMainCtrl.tabMain.SelectedIndex != 0 || ConfigModeMainCtrl.tabSystem.SelectedIndex != 0)
					{
						ConfigModeMainCtrl.tabMain.SelectedIndex = 0;
						ConfigModeMainCtrl.tabSystem.SelectedIndex = 0;
					}
					else
					{
						ConfigModeMainCtrl.EquipmentRegistrationCtrl.UpdateEquipmentList();
					}
					ConfigModeMainCtrl.EquipmentRegistrationCtrl.InitBeginEquipmentNo();
					break;
				// Unlike a system change, SXInfo is not reloaded here. The N-8600MS and SX-200IP
				// data are rebuilt against the SX-2000 data already in memory.
				case "UPDATE_MS_200IP":

					this.SetN8600MSSettings(ConfigModeMainCtrl.SystemName);
					this.SetSX200IPSettings(ConfigModeMainCtrl.SystemName);
					ConfigModeMainCtrl.N8600MSInfo = this.N8600MSInfo;
					ConfigModeMainCtrl.SX200IPInfo = this.SX200IPInfo;
					break;
			}
		}
		#endregion

		/// <summary>
		/// System Setting初期化
		/// </summary>
		/// <param name="db">DB</param>
		/// <param name="systemName">システム名</param>
		public void InitConfigMode(ConfigDataSet db, string systemName)
		{
			// SX200IPInfo keeps its own DB reference, so both must point at the same data set
			// before the loaders run.
			this.DB = db;
			this.SX200IPInfo.DB = db;
			this.SetSX2000Settings(systemName);
			this.SetN8600MSSettings(systemName);
			this.SetSX200IPSettings(systemName);
			ConfigModeMainCtrl.N8600MSInfo = this.N8600MSInfo;
			ConfigModeMainCtrl.SX200IPInfo = this.SX200IPInfo;
			ConfigModeMainCtrl.SXInfo = this.SXInfo;
			ConfigModeMainCtrl.InitConfigMode(db, systemName);
		}

		/// <summary>
		/// 言語切換
		/// </summary>
		/// <param name="lngData">言語情報</param>
		public void InitLanguage(Dictionary.LanguageData lngData)
		{
			if (lngData != null)
			{
				// Only language id 200 is used here, for the window title. All other ids are
				// ignored by this window and reach the main control through the call below, which
				// is made even when lngData is null.
				foreach (int id in lngData.LngList.GetKeyList())
				{
					switch (id)
					{
						case 200:
							this.Title = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id));
							break;
					}
				}
			}
			ConfigModeMainCtrl.InitLanguage(lngData);
		}

		#region ConfigModeへのセット

		/// <summary>
		/// The settings of an N-8600MS that its Station row holds. EquipmentRegistration fills a
		/// newly added unit's entry with it too.
		/// </summary>
		internal static void SetN8600MSStationSettings(N8600MS n8600MS, DataRow row)
		{
			// Each cast unboxes, so the column types must be exactly bool, short or byte as
			// written. Any other stored type throws InvalidCastException.
			float delay_time = 0.0f;
			n8600MS.TalkKeyMode = (bool)row["talkkey_mode"];
			n8600MS.TalkKeyTimeout = (short)row["talkkey_timeout"];
			n8600MS.StartChime = (byte)row["start_chime"];
			n8600MS.EndChime = (byte)row["end_chime"];
			n8600MS.ChimeVolume = (short)row["chime_vol"];
			n8600MS.PagSettings = (byte)row["setting_priority"];
			n8600MS.RM210Size = (byte)row["num_of_rm"];
			// If delay_time does not parse as a float, DelayTime keeps whatever value the
			// N8600MS object holds.
			if (float.TryParse(row["delay_time"].ToString(), out delay_time))
				n8600MS.DelayTime = delay_time;
		}

		/// <summary>
		/// N-8600MS用データのセット
		/// </summary>
		/// <param name="systemName">システム名</param>
		private void SetN8600MSSettings(string systemName)
		{
			// The list is cleared first, so units deleted from the data set disappear on reload.
			N8600MSInfo.Clear();
			// Quotes in the system name are doubled so the name stays one string literal inside
			// the DataTable.Select filter.
			DataRow[] rows_equipment = this.DB.Equipment.Select("system_name = '" + EscapeFilterValue(systemName) + "'");
			if (rows_equipment != null && rows_equipment.Count() > 0)
			{
				foreach (DataRow row_e in rows_equipment)
				{
					if (row_e["ex_type"].ToString() == "N-8600MS" || row_e["ex_type"].ToString() == "N-8610RM")
					{
						int id = (short)row_e["id"];
						// A duplicate equipment row for the same id reuses the existing entry. Its
						// station, pattern and key rows are then applied again.
						if (N8600MSInfo != null && !N8600MSInfo.Keys.Contains(id)) N8600MSInfo.Add(id, new N8600MS());
						{
							DataRow[] rows_ms_station = this.DB.Station.Select("system_name = '" + EscapeFilterValue(systemName) + "' and id = " + id.ToString());
							if (rows_ms_station != null && rows_ms_station.Count() > 0)
							{
								// Only the first Station row for the id is used.
								SetN8600MSStationSettings(this.N8600MSInfo[id], rows_ms_station.ElementAt(0));
							}

						}
						{
							// Rows are sorted by "pk", so a later row with the same pattern_no
							// overwrites an earlier one in SetRMPatternSetting. Patterns load
							// before function keys because SetFuncKeySetting checks ZonePatterns
							// for zone-clear patterns.
							DataRow[] rows_ms_pattern = this.DB.RMPattern.Select("system_name = '" + EscapeFilterValue(systemName) + "' and id = " + id.ToString(), "pk");
							if (rows_ms_pattern != null)
							{
								foreach (DataRow patternRow in rows_ms_pattern)
								{
									this.SetRMPatternSetting(id, patternRow);
								}
							}
						}
						{
							DataRow[] rows_ms_key = this.DB.RMFuncKey.Select("system_name = '" + EscapeFilterValue(systemName) + "' and id = " + id.ToString());
							if (rows_ms_key != null && rows_ms_key.Count() > 0)
							{
								foreach (DataRow keyRow in rows_ms_key)
								{
									this.SetFuncKeySetting(id, keyRow);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// N-8600MS用データのセット(パターン)
		/// </summary>
		/// <param name="id">ID</param>
		/// <param name="pattern">行</param>
		private void SetRMPatternSetting(int id, DataRow pattern)
		{
			// Reads one RMPattern row. It converts "value" into a zone, control or dial pattern,
			// fills in display names from SXInfo where the external system and pattern exist, and
			// stores the result under pattern_no. Types other than ZONE, CTRL and DIAL are
			// ignored.
			PatternSettingConverter PSC = new PatternSettingConverter();
			string type = pattern["type"].ToString().ToUpper();
			int patternNo = (int)pattern["pattern_no"];
			int extSysId = (short)pattern["ext_sys_id"];
			int extPatternId = (int)pattern["ext_pattern_id"];
			string patternValue = pattern["value"].ToString();
			switch (type)
			{
				case "ZONE":
					{
						IZonePattern d = PSC.GetZonePattern(extSysId, extPatternId, patternValue);
						{
							// The name is copied only for SX zone patterns whose system and
							// pattern ids exist in the loaded SX-2000 data. Other patterns keep
							// whatever name the converter gave them.
							if (d is SXZonePattern && this.SXInfo.Systems.Keys.Contains(extSysId) && this.SXInfo.Systems[extSysId].SXZonePattern.Keys.Contains(extPatternId))
								(d as SXZonePattern).SetPatternName(this.SXInfo.Systems[extSysId].SXZonePattern[extPatternId].PatternName);
						}
						// An existing slot is overwritten even when d is null. A new slot is added
						// only for pattern numbers 1 to 216 with a non-null pattern.
						if (N8600MSInfo[id].ZonePatterns.Keys.Contains(patternNo))
						{
							this.N8600MSInfo[id].ZonePatterns[patternNo] = d;
						}
						else if(0 < patternNo && patternNo <= 216 && d != null)
						{
							this.N8600MSInfo[id].ZonePatterns.Add(patternNo, d);
						}
					}
					break;
				case "CTRL":
					{
						// If the external system is not in SXInfo, d is kept with only its ids
						// set. The same holds for a zero id or a positive id with no matching
						// output pattern.
						CtrlPatternManager d = PSC.GetCtrlPattern(patternValue);
						{
							d.PatternID = extPatternId;
							d.SystemID = extSysId;
							if (this.SXInfo.Systems.Keys.Contains(extSysId))
							{


								// A positive extPatternId names an output pattern of the matrix system.
								// A negative extPatternId means the pattern points to a contact input and
								// is resolved by the channel search below.
								if (extPatternId > 0 && this.SXInfo.Systems[extSysId].CtrlOutPatterns.Keys.Contains(extPatternId))
								{
									d.PatternName = this.SXInfo.Systems[extSysId].CtrlOutPatterns[extPatternId].PatternName;

								}
								else if (extPatternId < 0)
								{
									SXContactValueConverter CVC = new SXContactValueConverter();
									List<CtrlFunction> lCtrl = new List<CtrlFunction>();
									CtrlFunction ctrl = null;
									foreach (CtrlFunction ctr in this.SXInfo.Systems[extSysId].CInBGM)
									{
										lCtrl.Add(ctr);
									}
									foreach (CtrlFunction ctr in this.SXInfo.Systems[extSysId].CInGBCast)
									{
										lCtrl.Add(ctr);
									}
									// Each contact-input candidate is tested by numbering channel
									// positions with c, starting at 1, through SM, then every AI,
									// AO and CICO entry in key order. A set bit at position cval
									// picks the candidate; a set bit anywhere else clears the pick
									// and ends that loop. For example, with cval 3 and only SM
									// channel 3 set, ctrl becomes that candidate and the search
									// stops.
									foreach (CtrlFunction ctr in lCtrl)
									{
										int cval = CVC.GetIntValue(ctr.Model, ctr.ID, ctr.Ch);
										int c = 1;
										for (int i = 1; i <= d.SM.ChSize; i++)
										{
											if (d.SM.Get(i))
											{
												if (cval == c) ctrl = ctr;
												else
												{
													ctrl = null;
													break;
												}
											}
											c++;
										}
										foreach (int key in d.AI.Keys)
										{
											for (int i = 1; i <= d.AI[key].ChSize; i++)
											{
												if (d.AI[key].Get(i))
												{
													if (cval == c) ctrl = ctr;
													else
													{
														ctrl = null;
														break;
													}
												}
												c++;
											}
										}
										foreach (int key in d.AO.Keys)
										{
											for (int i = 1; i <= d.AO[key].ChSize; i++)
											{
												if (d.AO[key].Get(i))
												{
													if (cval == c) ctrl = ctr;
													else
													{
														ctrl = null;
														break;
													}
												}
												c++;
											}
										}
										foreach (int key in d.CICO.Keys)
										{
											for (int i = 1; i <= d.CICO[key].ChSize; i++)
											{
												if (d.CICO[key].Get(i))
												{
													if (cval == c) ctrl = ctr;
													else
													{
														ctrl = null;
														break;
													}
												}
												c++;
											}
										}
										if (ctrl != null)
										{
											d.Set(extSysId, ctrl);
											break;
										}
									}
									// When no CInBGM or CInGBCast entry matches the set channel
									// position, d becomes null. An existing CTRL pattern at patternNo
									// is then removed below and is not kept.
									if (ctrl == null) d = null;
								}
							}
						}
						// An existing slot is replaced, or removed when the contact search failed.
						// A new slot is added only for pattern numbers 1 to 162.
						if (this.N8600MSInfo[id].CtrlPatterns.Keys.Contains(patternNo))
						{
							if (d == null) this.N8600MSInfo[id].CtrlPatterns.Remove(patternNo);
							else this.N8600MSInfo[id].CtrlPatterns[patternNo] = d;
						}
						else if(0 < patternNo && patternNo <= 162 && d != null)	
						{
							this.N8600MSInfo[id].CtrlPatterns.Add(patternNo, d);
						}
					}
					break;
				case "DIAL":
					{
						// Dial patterns replace an existing slot or are added for pattern numbers
						// 1 to 54, without a null check on the converted pattern.
						if (N8600MSInfo[id].DialPatterns.Keys.Contains(patternNo))
						{
							this.N8600MSInfo[id].DialPatterns[patternNo] = PSC.GetDialPattern(patternValue);
						}
						else if (0 < patternNo && patternNo <= 54)
						{
							this.N8600MSInfo[id].DialPatterns.Add(patternNo, PSC.GetDialPattern(patternValue));
						}
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// N-8600MS用データのセット(Function Key)
		/// </summary>
		/// <param name="id">ID</param>
		/// <param name="setting">行</param>
		private void SetFuncKeySetting(int id, DataRow setting)
		{
			// Only the first key setting whose KeyIndex equals key_no is updated. A key_no with no
			// matching key is ignored.
			foreach (KeySetting ks in N8600MSInfo[id].KeySettings)
			{
				if (ks.KeyIndex == (short)setting["key_no"])
				{
					IKeyEvent ikey = this.SetN8600MSKeySetting((byte)setting["mode1"]);
					IKeyEvent ikey2 = this.SetN8600MSKeySetting((byte)setting["mode2"]);
					// When mode1 maps to no event type, the key's existing event is left
					// unchanged.
					if (ikey != null)
					{
						ikey.SetValue(setting["value1"].ToString());
						if (ikey is AbstractKeyEventCIn)
						{
							// For contact-input events, each referenced system's parameters get
							// the name of the CtrlFunction in CInGBCast or CInBGM that has the
							// same model, id and channel.
							foreach (int sysId in (ikey as AbstractKeyEventCIn).CInParameters.Keys)
							{
								if (this.SXInfo.Systems.Keys.Contains(sysId))
								{
									MODEL model = (ikey as AbstractKeyEventCIn).CInParameters[sysId].Model;
									int id_ex = (ikey as AbstractKeyEventCIn).CInParameters[sysId].ID;
									int ch = (ikey as AbstractKeyEventCIn).CInParameters[sysId].Ch;
									if (ikey is KeyEventGBCast)
									{
										foreach (CtrlFunction ctrl in this.SXInfo.Systems[sysId].CInGBCast)
										{
											if (ctrl.Model == model && ctrl.ID == id_ex && ctrl.Ch == ch)
											{
												(ikey as KeyEventGBCast).CInParameters[sysId].SetName(ctrl.Name);
												break;
											}
										}
									}
									else if (ikey is KeyEventBGM)
									{
										foreach (CtrlFunction ctrl in this.SXInfo.Systems[sysId].CInBGM)
										{
											if (ctrl.Model == model && ctrl.ID == id_ex && ctrl.Ch == ch)
											{
												(ikey as KeyEventBGM).CInParameters[sysId].SetName(ctrl.Name);
												break;
											}
										}
									}
								}
							}
						}
						else if (ikey is KeyEventZone)
						{
							foreach (ZoneIdentifier zi in (ikey as KeyEventZone).ZoneParameters)
							{
								// A zone key that points at a ZoneClearPattern of this unit
								// becomes a zone-clear function key. This is the N-8000 variant
								// when SystemID is 0 and the SX variant otherwise. The new event
								// does not receive value1.
								if (zi.PatternType > 0 && this.N8600MSInfo[id].ZonePatterns.Keys.Contains(zi.PatternType) && this.N8600MSInfo[id].ZonePatterns[zi.PatternType] is ZoneClearPattern)
								{
									ikey = new KeyEventFunction();
									if (zi.SystemID == 0)
									{
										(ikey as KeyEventFunction).SetParameter(FunctionKeyEventDefinition.ZONECLEAR_N8K);
									}
									else
									{
										(ikey as KeyEventFunction).SetParameter(FunctionKeyEventDefinition.ZONECLEAR_SX);
									}
									break;
								}
							}
						}
						ks.SetEvent(ikey);
					}
					// mode2 is only used to decide whether value2 applies. value2 is written into
					// the key's existing shift event, not into ikey2.
					if (ikey2 != null && ikey2.Function == KeyFunctionDefinition.FUNCTION)
					{
						ks.keyEventWithShift.SetValue(setting["value2"].ToString());
					}
					break;
				}
			}
		}

		/// <summary>
		/// N-8600MS用データのセット(Function Keyのモード毎)
		/// </summary>
		/// <param name="mode">モード</param>
		/// <returns>IKeyEvent</returns>
		private IKeyEvent SetN8600MSKeySetting(byte mode)
		{
			// Modes 1 to 8 map to one key event type each. Mode 0 and any other value return null.
			IKeyEvent ikey = null;
			switch (mode)
			{
				case 1:
					ikey = new KeyEventZone();
					break;
				case 2:
					ikey = new KeyEventDial();
					break;
				case 3:
					ikey = new KeyEventFunction();
					break;
				case 4:
					ikey = new KeyEventGBCast();
					break;
				case 5:
					ikey = new KeyEventBGM();
					break;
				case 6:
					ikey = new KeyEventCOut();
					break;
				case 7:
					ikey = new KeyEventSpeedDial();
					break;
				case 8:
					ikey = new KeyEventStation();
					break;
				case 0:
					break;
			}
			return ikey;
		}

		/// <summary>
		/// SX-200IP用データのセット
		/// </summary>
		/// <param name="systemName">システム名</param>
		private void SetSX200IPSettings(string systemName)
		{
			// Registrations are rebuilt from scratch. SystemName is set before any unit is added.
			this.SX200IPInfo.Clear();
			this.SX200IPInfo.SystemName = systemName;
			DataRow[] rows_equipment = this.DB.Equipment.Select("system_name = '" + EscapeFilterValue(systemName) + "'");
			if (rows_equipment != null && rows_equipment.Count() > 0)
			{
				foreach (DataRow row_e in rows_equipment)
				{
					if (row_e["ex_type"].ToString() == "SX-200IP")
					{
						int sx200IP_id = (short)row_e["id"];
						// A repeated SX-200IP id is skipped, so the first equipment row for an id
						// wins.
						if (SX200IPInfo != null && this.SX200IPInfo.GetFromID(sx200IP_id) == null)
						{
							SX200IP SXIP = new SX200IP(sx200IP_id);
							// The unit is added even when it ends up unregistered to any external
							// system below.
							SXIP.EquipmentNumber = (short)row_e["ex_id"];
							this.SX200IPInfo.Add(SXIP);
							DataRow[] rows_info = this.DB.ExtSysInfo.Select("system_name = '" + EscapeFilterValue(systemName) + "' and id = " + sx200IP_id.ToString());
							if (rows_info != null && rows_info.Count() > 0 && this.SXInfo != null)
							{
								DataRow row = rows_info.ElementAt(0);
								string mode = row["mode"].ToString();
								int ext_sys_id = (short)row["ext_sys_id"];
								int slot_eq_id = (short)row["slot_eq_id"];
								int slot_no = (short)row["slot_no"];
								// A unit is registered to an SX system only when mode is
								// non-empty, slot_eq_id and slot_no are positive, and the system
								// exists in SXInfo. The first D922 whose NumOfAI and NumOfSlot
								// equal those two values becomes its slot.
								if (mode.Length > 0 && slot_eq_id > 0 && slot_no > 0 && this.SXInfo.Systems.Keys.Contains(ext_sys_id))
								{
									foreach (D922 d922 in this.SXInfo.Systems[ext_sys_id].D922Info)
									{
										if (d922.NumOfAI == slot_eq_id && d922.NumOfSlot == slot_no)
										{
											SXIP.SlotInfo = d922;
											this.SX200IPInfo.Register(ext_sys_id, SXIP);
											break;
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// 外部設定用にSX-2000のパターンを読み込む
		/// </summary>
		/// <param name="systemName"></param>
		private void SetSX2000Settings(string systemName)
		{
			// Each system name has its own folder under the common application data folder, so
			// switching systems reads a different pattern set.
			string systemPatternDir = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), @"MELDARIA\N-8000\" + systemName);
			SX2000Serializer serializer = new SX2000Serializer();
			this.SXInfo = serializer.load(systemPatternDir);
			// If loading yields nothing, eight empty entries keyed 1 to 8 are built, the same as
			// in the constructor. Lookups by external system id then still find an entry.
			if (this.SXInfo == null)
			{
				this.SXInfo = new SXSystems();
				this.SXInfo.Systems = new SortedList<int, SXInterface>();
				for (int i = 0; i < 8; i++)
					this.SXInfo.Systems.Add(i + 1, new SXInterface());
			}
		}

		/// <summary>
		/// フィルタ式用に値のシングルクォートをエスケープする
		/// </summary>
		/// <param name="value">値</param>
		/// <returns>エスケープ後の値</returns>
		private static string EscapeFilterValue(string value)
		{
			// "A'B" becomes "A''B". A null value stays null and concatenates as an empty string,
			// giving the filter system_name = ''.
			return value == null ? null : value.Replace("'", "''");
		}
		#endregion



		/// <summary>
		/// Before the window closes, the menu control is asked to confirm a database update. The
		/// close itself is not cancelled here.
		/// </summary>
		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ConfigModeMainCtrl.MenuCtrl.DBUpdateConfirmation();
		}
	}
}
