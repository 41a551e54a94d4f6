/*
 * Base for multipart/form-data field converters. The default AddData writes the shared
 * "Content-Disposition: form-data; " prefix, and the derived converters shown call it first, then
 * append their name and value.
 */
using System.Text;
using System.IO;
using MELDARIA.CommonLib.Net.Interface;

namespace MELDARIA.CommonLib.Net.CgiPostData.PostDataConverter
{
	/// <summary>
	/// multipart/form-data形式のPOSTデータ作成で使用する変換クラス
	/// 抽象クラスのため使用時には実装クラスを使用する
	/// </summary>
	public abstract class AbstractCgiMultipartForm : ICgiMultipartFormPostDataConverter
	{
		protected string _name;
		protected string _header = "Content-Disposition: form-data; ";

		/// <summary>
		/// デフォルト実装としてヘッダー情報(Content-Disposition)を格納した
		/// ストリームを返す.
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		public virtual MemoryStream AddData(MemoryStream data)
		{
			byte[] buf = Encoding.UTF8.GetBytes(_header);
			data.Write(buf, 0, buf.Length);
			return data;
		}
	}
}
