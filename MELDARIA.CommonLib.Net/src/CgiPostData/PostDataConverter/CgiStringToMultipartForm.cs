using System.Text;
using System.IO;

namespace MELDARIA.CommonLib.Net.CgiPostData.PostDataConverter
{
	/// <summary>
	/// multipart/form-data形式のPOSTデータ作成で使用する変換クラス
	/// 入力をmultipart/form-data形式で記述したmemorystreamへ変換する
	/// </summary>
	public class CgiStringToMultipartForm : AbstractCgiMultipartForm
	{
		private string _value;
		private Encoding _encode;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="name">項目名</param>
		/// <param name="value">変換対象文字</param>
		public CgiStringToMultipartForm(string name, string value)
		{
			_name = name;
			_value = value;
			_encode = Encoding.UTF8;
		}

		/// <summary>
		/// エンコードを指定したコンストラクタ
		/// </summary>
		/// <param name="name">項目名</param>
		/// <param name="value">変換対象文字</param>
		public CgiStringToMultipartForm(string name, string value, System.Text.Encoding encode)
		{
			_name = name;
			_value = value;
			_encode = encode;
		}

		#region private
		/// <summary>
		/// memorystreamへ変換する文字列の作成
		/// </summary>
		/// <returns></returns>
		private string Getdata()
		{
			// This converter emits the trailing CRLF itself, unlike the stream converter which
			// writes it separately.
			string format = "name=\"" + _name + "\"\r\n\r\n" + _value + "\r\n";
			return format;
		}
		#endregion

		/// <summary>
		/// ヘッダー情報(POST文字列+CRLF 項目名+CRLF)+ 入力をmultipart/form-data形式で記述したmemorystreamを返却する
		/// (この処理で最後のCRLFの追加を行っています。)
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		public override MemoryStream AddData(MemoryStream data)
		{
			try
			{
				data = base.AddData(data);
				// The chosen encoding applies to the name as well as the value, while the header
				// prefix is always UTF-8.
				byte[] buf = _encode.GetBytes(Getdata());
				data.Write(buf, 0, buf.Length);
			}
			catch
			{
				if (data != null)
				{
					data.Close();
				}
				return null;
			}
			return data;

		}
	}
}
