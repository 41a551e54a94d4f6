/*
 * Shows eight slots, one for each system id from 1 to 8, and each slot has an add button, a delete
 * button and a text box. SetParameter stores a key setting and the contact lists for each system
 * id, then InitPanel rebuilds the slots from them. A slot's add button is enabled when that system
 * has contacts, and a slot whose id is already registered on the key's AbstractKeyEventCIn
 * switches to delete and shows its content. Add and delete change that event object, call Update
 * on the key setting and redraw. Mode should be set before SetParameter, and InitLanguage should
 * be called before any add, so the dialog gets language data.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using ConfigurationSoft.Systems.N8000;
using ConfigurationSoft.Systems.SX2000;
using Dictionary;

namespace ConfigurationSoft
{
	/// <summary>
	/// GBCastBGMFunctionKeyPanel.xaml の相互作用ロジック
	/// </summary>
	public partial class GBCastBGMFunctionKeyPanel : System.Windows.Controls.UserControl
	{
		/// <summary>画面表示モード</summary>
		public enum DisplayMode
		{
			/// <summary>なし</summary>
			NONE = 0,
			/// <summary>GBCAST</summary>
			GBCAST = 1,
			/// <summary>BGM</summary>
			BGM = 2
		}

		/// <summary>
		/// The key whose event object holds the registered parameters for each system; every add
		/// and delete goes through it and is followed by its Update call.
		/// </summary>
		private KeySetting							_keySetting;
		/// <summary>
		/// Contact lists keyed by system id; a non-empty list enables that slot's add button and is
		/// what the add dialog offers, while ids outside 1 to 8 get no slot.
		/// </summary>
		private SortedList<int, List<CtrlFunction>>	_contacts;
		/// <summary>
		/// Kept only when InitLanguage received non-null data; it is handed to the add dialog and
		/// stays null if no language data ever arrived.
		/// </summary>
		private LanguageData						_lngData;

		/// <summary>画面表示モード (GBCAST or BGM)</summary>
		public DisplayMode Mode { get; set; }
		/// <summary>オーナー画面</summary>	
		public Window Owner { private get; set; }

		/// <summary>	
		/// コンストラクタ
		/// </summary>
		public GBCastBGMFunctionKeyPanel()
		{
			this.InitializeComponent();
		}

		#region イベントハンドラ
		/// <summary>
		/// One handler for all sixteen buttons: it matches the sender by reference and maps it to
		/// slot 1 to 8, so btnDelete4 calls DeletePattern(4); a sender that matches none does
		/// nothing.
		/// </summary>
		private void Button_Click(object sender, RoutedEventArgs e)
		{
			if(sender == this.btnAdd1)
			{
				this.AddPattern(1);
			}
			else if(sender == this.btnAdd2)
			{
				this.AddPattern(2);
			}
			else if(sender == this.btnAdd3)
			{
				this.AddPattern(3);
			}
			else if(sender == this.btnAdd4)
			{
				this.AddPattern(4);
			}
			else if(sender == this.btnAdd5)
			{
				this.AddPattern(5);
			}
			else if(sender == this.btnAdd6)
			{
				this.AddPattern(6);
			}
			else if(sender == this.btnAdd7)
			{
				this.AddPattern(7);
			}
			else if(sender == this.btnAdd8)
			{
				this.AddPattern(8);
			}
			else if(sender == this.btnDelete1)
			{
				this.DeletePattern(1);
			}
			else if(sender == this.btnDelete2)
			{
				this.DeletePattern(2);
			}
			else if(sender == this.btnDelete3)
			{
				this.DeletePattern(3);
			}
			else if(sender == this.btnDelete4)
			{
				this.DeletePattern(4);
			}
			else if(sender == this.btnDelete5)
			{
				this.DeletePattern(5);
			}
			else if(sender == this.btnDelete6)
			{
				this.DeletePattern(6);
			}
			else if(sender == this.btnDelete7)
			{
				this.DeletePattern(7);
			}
			else if(sender == this.btnDelete8) {
				this.DeletePattern(8);
			}
		}
		#endregion

		#region パブリック/プロテクト メソッド

		/// <summary>
		/// パネルを表示する
		/// </summary>
		/// <param name="keySetting">キー設定</param>
		/// <param name="contacts">接点</param>
		public void SetParameter(KeySetting keySetting, SortedList<int, List<CtrlFunction>> contacts)
		{
			// パラメータを設定
			this._keySetting = keySetting;
			// The panel is redrawn at once, so Mode must already be GBCAST or BGM; with NONE every
			// button stays disabled and every text stays empty.
			this._contacts = contacts;
			// 初期化
			this.InitPanel();
		}

		/// <summary>
		///  言語情報を設定する
		/// </summary>
		/// <param name="lngData"></param>
		public void InitLanguage(LanguageData lngData)
		{
			if(lngData != null)
			{
				// Only two keys are acted on, and each gives one text to all eight buttons of its
				// kind, looked up by the key's index; all other keys are skipped.
				foreach (int key in lngData.LngList.GetKeyList())
				{
					switch(key)
					{
						case 55401:
							this.btnAdd1.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
							this.btnAdd2.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
							this.btnAdd3.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
							this.btnAdd4.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
							this.btnAdd5.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
							this.btnAdd6.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
							this.btnAdd7.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
							this.btnAdd8.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
							break;
						case 55402:
							this.btnDelete1.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
							this.btnDelete2.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
							this.btnDelete3.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
							this.btnDelete4.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
							this.btnDelete5.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
							this.btnDelete6.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
							this.btnDelete7.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
							this.btnDelete8.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
							break;
					}
				}
				// Stored only inside the non-null branch, so a null argument keeps whatever
				// language data an earlier call set.
				this._lngData = lngData;
			}
		}
		#endregion

		#region プライベート メソッド
		/// <summary>
		/// パネルを初期化する
		/// </summary>
		private void InitPanel()
		{
			// ボタン無効
			this.btnAdd1.IsEnabled = false;
			// Every slot is cleared first so a redraw after add or delete leaves nothing stale;
			// the passes below only switch things back on.
			this.btnAdd2.IsEnabled = false;
			this.btnAdd3.IsEnabled = false;
			this.btnAdd4.IsEnabled = false;
			this.btnAdd5.IsEnabled = false;
			this.btnAdd6.IsEnabled = false;
			this.btnAdd7.IsEnabled = false;
			this.btnAdd8.IsEnabled = false;
			this.btnDelete1.IsEnabled = false;
			this.btnDelete2.IsEnabled = false;
			this.btnDelete3.IsEnabled = false;
			this.btnDelete4.IsEnabled = false;
			this.btnDelete5.IsEnabled = false;
			this.btnDelete6.IsEnabled = false;
			this.btnDelete7.IsEnabled = false;
			this.btnDelete8.IsEnabled = false;
			// テキスト無効
			this.tbContent1.Text = string.Empty;
			this.tbContent2.Text = string.Empty;
			this.tbContent3.Text = string.Empty;
			this.tbContent4.Text = string.Empty;
			this.tbContent5.Text = string.Empty;
			this.tbContent6.Text = string.Empty;
			this.tbContent7.Text = string.Empty;
			this.tbContent8.Text = string.Empty;

			// パラメータがNULLならば、何もしない
			if(this._keySetting != null && this._keySetting.KeyEventObject != null
				&& this._contacts != null)
			{
				// モードにより処理を分岐する
				switch (this.Mode)
				{
					case DisplayMode.GBCAST:
					case DisplayMode.BGM:
						// インスタンスチェック
						if (this._keySetting.KeyEventObject is AbstractKeyEventCIn)
						{
							// Both passes below read this event object; if the key's event object
							// is some other type, the panel stays fully reset.
							AbstractKeyEventCIn ev = this._keySetting.KeyEventObject as AbstractKeyEventCIn;
							// システム識別ごとの接点の有無で判定
							foreach(int systemId in this._contacts.Keys)
							{
								// 指定されたシステム識別の接点が存在するならば
								if(this._contacts[systemId].Count > 0)
								{
									// First pass: for a system with at least one contact, only its
									// add button is enabled; ids with no slot fall to default.
									switch (systemId)
									{
										case 1:
											this.btnAdd1.IsEnabled = true;
											break;
										case 2:
											this.btnAdd2.IsEnabled = true;
											break;
										case 3:
											this.btnAdd3.IsEnabled = true;
											break;
										case 4:
											this.btnAdd4.IsEnabled = true;
											break;
										case 5:
											this.btnAdd5.IsEnabled = true;
											break;
										case 6:
											this.btnAdd6.IsEnabled = true;
											break;
										case 7:
											this.btnAdd7.IsEnabled = true;
											break;
										case 8:
											this.btnAdd8.IsEnabled = true;
											break;
										default: 
											break;
									}
								}
							}
							// パラメータチェック
							foreach(int systemId in ev.CInParameters.Keys)
							{
								// Second pass overrides the first: a registered id gets delete
								// only and shows its Content. For example, with a non-empty list
								// for id 3 and a parameter under key 3, btnAdd3 turns off,
								// btnDelete3 turns on and tbContent3 shows the content; a
								// registered id with an empty contact list still gets delete.
								switch (systemId)
								{
									case 1:
										this.btnAdd1.IsEnabled = false;
										this.btnDelete1.IsEnabled = true;
										this.tbContent1.Text = ev.CInParameters[systemId].Content;
										break;
									case 2:
										this.btnAdd2.IsEnabled = false;
										this.btnDelete2.IsEnabled = true;
										this.tbContent2.Text = ev.CInParameters[systemId].Content;
										break;
									case 3:
										this.btnAdd3.IsEnabled = false;
										this.btnDelete3.IsEnabled = true;
										this.tbContent3.Text = ev.CInParameters[systemId].Content;
										break;
									case 4:
										this.btnAdd4.IsEnabled = false;
										this.btnDelete4.IsEnabled = true;
										this.tbContent4.Text = ev.CInParameters[systemId].Content;
										break;
									case 5:
										this.btnAdd5.IsEnabled = false;
										this.btnDelete5.IsEnabled = true;
										this.tbContent5.Text = ev.CInParameters[systemId].Content;
										break;
									case 6:
										this.btnAdd6.IsEnabled = false;
										this.btnDelete6.IsEnabled = true;
										this.tbContent6.Text = ev.CInParameters[systemId].Content;
										break;
									case 7:
										this.btnAdd7.IsEnabled = false;
										this.btnDelete7.IsEnabled = true;
										this.tbContent7.Text = ev.CInParameters[systemId].Content;
										break;
									case 8:
										this.btnAdd8.IsEnabled = false;
										this.btnDelete8.IsEnabled = true;
										this.tbContent8.Text = ev.CInParameters[systemId].Content;
										break;
								}
							}
						}
						break;
				}
			}
		}

		/// <summary>
		///  接点追加ダイアログを表示する
		/// </summary>
		/// <param name="systemId">システム識別</param>
		private void AddPattern(int systemId)
		{
			// パラメータがNULLならば、何もしない
			if(this._keySetting != null && this._keySetting.KeyEventObject != null
				&& this._contacts.Keys.Contains(systemId) && this._contacts[systemId].Count > 0)
			{
				// Reached only when the slot's system id has a non-empty contact list, the same
				// rule that enables its add button; the dialog gets language, owner and contacts
				// before it is shown.
				Dialog_GBCastBGMSelect dlg = new Dialog_GBCastBGMSelect();
				// 言語情報を設定する
				dlg.InitLanguage(this._lngData);
				// オーナー画面を設定する
				dlg.Owner = this.Owner;
				// 初期化
				dlg.InitSettings(this._contacts[systemId]);
				// ダイアログ表示
				bool? ret = dlg.ShowDialog();
				// OKならば
				if(ret == null || ret == true)
				{
					// モードにより処理を分岐する
					switch (this.Mode)
					{
						// Reached when ShowDialog returned true or null; the chosen contact is
						// registered only for an AbstractKeyEventCIn, but Update and the redraw
						// still run after any accepted dialog.
						case DisplayMode.GBCAST:
						case DisplayMode.BGM:
							// インスタンスチェック
							if (this._keySetting.KeyEventObject is AbstractKeyEventCIn)
							{
								// 接点を登録
								(this._keySetting.KeyEventObject as AbstractKeyEventCIn).AddParameter(systemId, dlg.Contact);
							}
							break;
					}
					// 更新を通知
					this._keySetting.Update();
					// パネル再描画
					this.InitPanel();
				}
			}
		}

		/// <summary>
		/// 接点を消去する
		/// </summary>
		/// <param name="systemId">システム識別</param>
		private void DeletePattern(int systemId)
		{
			// パラメータがNULLならば、何もしない
			if(this._keySetting != null && this._keySetting.KeyEventObject != null)
			{
				// モードにより処理を分岐する
				switch (this.Mode)
				{
					// No check is made that the slot holds a parameter; Update and the redraw run
					// after the switch in every mode, so the panel always reflects the event
					// object's current parameters.
					case DisplayMode.GBCAST:
					case DisplayMode.BGM:
						// インスタンスチェック
						if (this._keySetting.KeyEventObject is AbstractKeyEventCIn)
						{
							// 接点を削除
							(this._keySetting.KeyEventObject as AbstractKeyEventCIn).RemoveParameter(systemId);
						}
						break;
				}
				// 更新を通知
				this._keySetting.Update();
				// パネル再描画
				this.InitPanel();
			}
		}
		#endregion
    }
}
