using System.IO;

namespace MELDARIA.CommonLib.Net.CgiPostData.PostDataConverter
{
	/// <summary>
	/// FileDataを保持するクラス
	/// </summary>
	public class FileData
	{
		/// <summary>
		/// Content-Dispositionの filename フィールドへ指定する値
		/// </summary>
		public string FileName
		{
			get;
			set;
		}

		/// <summary>
		/// ContentType フィールドへ指定する値
		/// あてはまる値がない場合は「application/octet-stream」を指定する
		/// </summary>
		public string ContentType
		{
			get;
			set;
		}

		/// <summary>
		/// バイナリデータ
		/// </summary>
		public MemoryStream File
		{
			get;
			set;
		}
	}
}
