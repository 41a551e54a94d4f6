/*
 * Shows one contact output pattern entry as an item with a delete button. A host registers through
 * RegisterInterface to receive the delete request, and InitLanguage supplies the labels. Setting
 * ContactIdentifier builds the detail text. Because the text is built only when the identifier is
 * assigned, InitLanguage has to run first for its pattern label to appear.
 */
using System.Windows;
using System.Windows.Controls;

using ConfigurationSoft.Systems.N8000;

using Dictionary;

namespace ConfigurationSoft
{
	public partial class COUTFunctionKeyItem : UserControl
	{
		private INotifyEvent _iNotifyEvent = null;
		private ContactIdentifier _contactIdentifier = null;

		public ContactIdentifier ContactIdentifier
		{
			set
			{
				_contactIdentifier = value;
				SetDetail();
			}
		}

		private string _nameCOutPattern = "COut pattern";

		public COUTFunctionKeyItem()
		{
			this.InitializeComponent();
		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			// The delete request goes out only when both a listener and an identifier are present;
			// otherwise the click does nothing.
			if (sender == this.btnDelete && _iNotifyEvent != null && _contactIdentifier != null)
			{
				_iNotifyEvent.EventNotifyFrom(this, _contactIdentifier);
			}
		}

		public void RegisterInterface(object imple)
		{
			// An object that does not implement INotifyEvent is ignored, and any listener
			// registered earlier stays in place.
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
						case 55602:
							this.btnDelete.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
							break;
						case 55603:
							_nameCOutPattern = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
							break;
					}
				}
			}
		}

		private void SetDetail()
		{
			string detail = string.Empty;

			if (this._contactIdentifier != null)
			{
				// Only pattern numbers 1 to 162 produce text. For example, SystemID 2 with
				// PatternType 5 gives "SX2:" followed by the label and "5"; any other value leaves
				// the box empty.
				if (0 < this._contactIdentifier.PatternType && this._contactIdentifier.PatternType <= 162)
				{
					detail += "SX" + this._contactIdentifier.SystemID.ToString() + ":";
					detail = detail + _nameCOutPattern + this._contactIdentifier.PatternType.ToString();
				}
			}

			this.tbDetail.Text = detail;
		}
	}
}
