using System;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using MELDARIA.CommonLib.Net.CgiPostData.PostDataConverter;
using System.Web;

namespace MELDARIA.CommonLib.Net.CgiPostData.PostDataConverter
{
	/// <summary>
	/// CgiFormUrlEncodedPostDataCreatorで使用する変換クラス
	/// CgiFormUrlEncodedPostDataCreatorが使用するバイト配列へ
	/// 入力をMemoryStreamへ変換するクラス
	/// </summary>
	public class CgiStringToFormUrlEncoded : Interface.ICgiFormUrlEncodedPostDataConverter
	{
		private string _name;
		private string _value;
		private Encoding _encode;
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="name">項目名</param>
		/// <param name="value">変換対象文字</param>
		public CgiStringToFormUrlEncoded(string name, string value)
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
		public CgiStringToFormUrlEncoded(string name, string value, System.Text.Encoding encode)
			: this(name,value)
		{
			_encode = encode;
		}

		#region private
		/// <summary>
		/// Memoryのストリームへ変換する文字列の作成
		/// </summary>
		/// <returns></returns>
		private string Getdata()
		{
			// Only the hex digits of percent escapes are uppercased; other letters in the value
			// are kept, e.g. "ab c" becomes "ab+c".
			string format = _name + "=" + Regex.Replace(HttpUtility.UrlEncode(_value, _encode), "%[0-9a-fA-F]{2}", m => m.Value.ToUpper());

			return format;
		}
		#endregion

		/// <summary>
		/// 入力をURLencode化し、MemoryStreamへ記録し返却する
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		public MemoryStream AddData(MemoryStream data)
		{
			try
			{
				// The name is written unescaped; only the value is URL-encoded.
				Byte[] buf = _encode.GetBytes(Getdata());
				data.Write(buf, 0, buf.Length);
			}
			catch
			{
				// On failure the shared stream is closed and null returned, which the creator does
				// not check.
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
