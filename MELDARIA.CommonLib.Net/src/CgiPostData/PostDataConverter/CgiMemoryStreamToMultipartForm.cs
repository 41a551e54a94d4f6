/*
 * Writes one multipart/form-data field whose value is the raw bytes of a MemoryStream. It writes
 * the base prefix, then name="…" followed by a blank line, then the bytes, then CRLF. The whole
 * source stream is copied from position 0, whatever its current position.
 */
using System.Text;
using System.IO;

namespace MELDARIA.CommonLib.Net.CgiPostData.PostDataConverter
{
	/// <summary>
	/// multipart/form-data形式のPOSTデータ作成で使用する変換クラス
	/// 入力をmultipart/form-data形式で記述したmemorystreamへ変換する
	/// </summary>
	public class CgiMemoryStreamToMultipartForm : AbstractCgiMultipartForm
	{
		private MemoryStream _value;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="name">項目名</param>
		/// <param name="value">変換対象memorystream</param>
		public CgiMemoryStreamToMultipartForm(string name, MemoryStream value)
		{
			_name = name;
			_value = value;
		}

		#region private
		/// <summary>
		/// memorystreamへ変換する文字列の作成
		/// </summary>
		/// <returns></returns>
		private string Getdata()
		{
			string format = "name=\"" + _name + "\"\r\n\r\n";
			return format;
		}
		#endregion

		/// <summary>
		/// ヘッダー情報(POST文字列+CRLF 項目名+CRLF)+ 入力をmultipart/form-data形式で記述したmemorystreamを返却する
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		public override MemoryStream AddData(MemoryStream data)
		{
			try
			{
				data = base.AddData(data);
				// An empty source still leaves the Content-Disposition prefix in the output, but
				// writes no name, value or CRLF.
				if (_value.Length > 0)
				{
					byte[] bytesData = new byte[_value.Length];
					_value.Seek(0, System.IO.SeekOrigin.Begin);
					_value.Read(bytesData, 0, (int)_value.Length);
					byte[] bufName = Encoding.UTF8.GetBytes(Getdata());
					data.Write(bufName, 0, bufName.Length);
					data.Write(bytesData, 0, bytesData.Length);
					byte[] bufCRLF = Encoding.UTF8.GetBytes("\r\n");
					data.Write(bufCRLF, 0, bufCRLF.Length);
				}
			}
			catch
			{
				// On any failure the caller's stream is closed and null is returned, so the caller
				// gets no usable stream back.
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
