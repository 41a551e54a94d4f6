/*
 * Shows one zone, zone pattern or contact output pattern entry as an item with a delete button.
 * The two identifier setters exclude each other: each one clears the other before SetDetail
 * rebuilds the text. A delete click passes whichever identifier is held to the registered
 * INotifyEvent listener. SystemType and the labels from InitLanguage are read only inside
 * SetDetail, so both must be set before the identifier for the text to reflect them.
 */
using System.Windows;
using System.Windows.Controls;

using ConfigurationSoft.Systems.N8000;

using Dictionary;

namespace ConfigurationSoft
{
	public partial class ZoneFunctionKeyItem : UserControl
	{
		private INotifyEvent _iNotifyEvent = null;
		private ZoneIdentifier _zoneIdentifier = null;
		private ContactIdentifier _contactIdentifier = null;

		public ZoneIdentifier ZoneIdentifier
		{
			set
			{
				_zoneIdentifier = value;
				_contactIdentifier = null;
				SetDetail();
			}
		}

		public ContactIdentifier ContactIdentifier
		{
			set
			{
				_contactIdentifier = value;
				_zoneIdentifier = null;
				SetDetail();
			}
		}

		public int SystemType { get; set; } //0: N-8000 1: SX

		private string _nameN8KZone = "Zone";
		private string _nameSXZone = "Zone";
		private string _nameZonePattern = "Pattern";
		private string _nameCOutPattern = "COut pattern";

		public ZoneFunctionKeyItem()
		{
			this.InitializeComponent();
			SystemType = 0;
			_zoneIdentifier = null;
		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			if (sender == this.btnDelete && _iNotifyEvent != null)
			{
				// A zone is checked first, and a contact only when no zone is held; the setters
				// ensure at most one of them is non-null.
				if ( _zoneIdentifier != null )
				{
					
				_iNotifyEvent.EventNotifyFrom(this, _zoneIdentifier as object);
				}
				else if ( _contactIdentifier != null )
				{
					_iNotifyEvent.EventNotifyFrom(this, _contactIdentifier as object);
				}
			}
		}

		public void RegisterInterface(object imple)
		{
			// A non-INotifyEvent object is ignored and leaves the current listener unchanged.
			if (imple is INotifyEvent)
			{
				_iNotifyEvent = imple as INotifyEvent;
			}
		}

		public void InitLanguage(LanguageData lngData)
		{
			if (lngData != null)
			{
				foreach (int key in lngData.LngList.GetKeyList())
				{
					switch (key)
					{
						case 55104:
							this.btnDelete.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
							break;
						case 55110:
							_nameN8KZone = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
							break;
						case 55111:
							_nameSXZone = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
							break;
						case 55112:
							_nameZonePattern = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
							break;
						case 55113:
							_nameCOutPattern = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
							break;
					}
				}
			}
		}

		private void SetDetail()
		{
			string detail = string.Empty;

			if ( this._zoneIdentifier != null )
			{
				// In SX mode the prefix carries the system number; every other SystemType value
				// gets the fixed N-8000 prefix.
				if ( SystemType == 1 ) //SX
				{
					detail += "SX" + this._zoneIdentifier.SystemID.ToString() + ":";
				}
				else //N-8000
				{
					detail += "N8K:";
				}

				// PatternType 0 stands for a single zone rather than a pattern, so the zone number
				// is shown.
				if ( _zoneIdentifier.PatternType == 0 )
				{
					if ( SystemType == 1 ) //SX
					{
						// SX zones are split into groups of eight. For example, Zone 19 becomes 11
						// in area 2, then 3 in area 3, giving "AO3-" plus the label and "3". Zone
						// 8 stays as area 1, zone 8.
						int	realZone = this._zoneIdentifier.Zone;
						int	areaNum = 1;
						while ( 8 < realZone )
						{
							realZone -= 8;
							areaNum++;
						}
						detail += "AO" + areaNum.ToString() + "-" + _nameSXZone + realZone.ToString();
					}
					else //N-8000
					{
						detail = detail  + _nameN8KZone + this._zoneIdentifier.Zone.ToString();
					}
				}
				else if ( _zoneIdentifier.PatternType <= 216 )
				{
					detail = detail + _nameZonePattern + this._zoneIdentifier.PatternType.ToString();
				}
			}
			else if ( this._contactIdentifier != null )
			{
				// A contact output entry shows text only in SX mode with PatternType 1 to 162; in
				// N-8000 mode the box stays empty.
				if ( SystemType == 1 ) //SX
				{
					if ( 0 < this._contactIdentifier.PatternType && this._contactIdentifier.PatternType <= 162 )
					{
						detail += "SX" + this._contactIdentifier.SystemID.ToString() + ":";
						detail = detail + _nameCOutPattern + this._contactIdentifier.PatternType.ToString();
					}
				}
			}

			this.tbDetail.Text = detail;
		}
	}
}
