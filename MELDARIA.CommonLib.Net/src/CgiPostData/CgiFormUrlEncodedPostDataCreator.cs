/*
 * Builds an application/x-www-form-urlencoded request body. Callers queue converters with
 * AddPostData, then GetPostData has each converter append its own bytes to one MemoryStream, with
 * "&" between them, and returns the bytes. The queue is emptied after every build, so a second
 * GetPostData call without new AddPostData calls returns null.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.IO;
using MELDARIA.CommonLib.Net.Interface;

namespace MELDARIA.CommonLib.Net.CgiPostData
{
	/// <summary>
	/// application/x-www-form-urlencoded形式の作成クラス
	/// </summary>
	public class CgiFormUrlEncodedPostDataCreator : ICgiPostDataCreator
	{
		/// <summary>
		/// Converters in the order they were added, which is also the order of the fields in the
		/// body.
		/// </summary>
		private ObservableCollection<ICgiFormUrlEncodedPostDataConverter> _sendData;

		#region コンストラクタ
		public CgiFormUrlEncodedPostDataCreator()
		{
			_sendData = new ObservableCollection<ICgiFormUrlEncodedPostDataConverter>();
		}
		#endregion

		/// <summary>
		/// application/x-www-form-urlencoded形式への追加情報の登録
		/// </summary>
		/// <param name="data"></param>
		public void AddPostData(ICgiFormUrlEncodedPostDataConverter data)
		{
			_sendData.Add(data);
		}

		/// <summary>
		/// 登録したapplication/x-www-form-urlencoded形式情報から
		/// Http送信データを返却する
		/// </summary>
		/// <returns></returns>
		public byte[] GetPostData()
		{
			//関連の値が登録されていない場合はnullを返却する
			if (_sendData.Count()>0)
			{
				byte[] buf = null;

				MemoryStream data = new MemoryStream();
				// Counting from 1 lets only the first converter skip the leading "&", so three
				// fields give a=1&b=2&c=3.
				int count = 1;

				foreach (ICgiFormUrlEncodedPostDataConverter send in _sendData)
				{
					if (count != 1)
					{	//項目区切り文字をいれる
						byte[] RecordDelimiter = Encoding.UTF8.GetBytes("&");
						data.Write(RecordDelimiter, 0, RecordDelimiter.Length);
					}
					//アクセスのたびに変換実施
					data = send.AddData(data);
					count += 1;
				}

				// A stream that stays empty yields null, just as an empty queue does.
				if (data.Length > 0)
				{
					buf = new byte[data.Length];
					data.Seek(0, System.IO.SeekOrigin.Begin);
					data.Read(buf, 0, (int)data.Length);
				}
				data.Close();

				//複数回呼ばれたりした時のため、クリアしておく
				_sendData.Clear();

				//なにか情報があったら返す
				if (buf != null)
				{
					return buf;
				}
			}
			return null;
		}

		/// <summary>
		/// application/x-www-form-urlencodedを固定で返す
		/// </summary>
		/// <returns></returns>
		public string GetContentType()
		{
			return "application/x-www-form-urlencoded";
		}
	}
	
}
