/*
 * Loads the UI texts for the current culture's two-letter language code into LngData. The texts
 * come from a UTF-8 file named "configurationsoft_" plus that code plus ".lng", looked up by
 * relative path. The file is line based: lines starting with ";" are skipped, "[INFO]" and
 * "[TEXTS]" headers switch the current section, and "key=value" lines are stored in the container
 * for that section. InitLanguage must run before LngData is read, and it reports success only when
 * the file ended inside the TEXTS section.
 */
#region Using
using System;
using System.Windows;
using System.IO;
using System.Text;
using System.Globalization;
#endregion

namespace ConfigurationSoft
{
    #region 言語設定クラス
    class LanguageConfig
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LanguageConfig()
        {
            //言語情報を取得
            this.Language = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            // Created once and then cleared on every load instead of being replaced, so callers
            // holding this object see the new contents.
            this.LngData  = new Dictionary.LanguageData();
        }
        #region プロパティ
        /// <summary>言語対応(en, ja)</summary>
        public string Language { get; private set; }
		/// <summary>読み込むファイルのヘッダ部</summary>
		private string m_langFileHeader = "configurationsoft_";
		/// <summary>言語情報</summary>
		public Dictionary.LanguageData LngData { get; set; }
        /// <summary>読み込んでいるデータを特定する値</summary>
        private ReadLngFileInfo ReadFileInfo { get; set; }
        /// <summary>
        /// Parser state for the section the current line belongs to. It stays NONE until the first
        /// recognised header, so key=value lines before any header are dropped.
        /// </summary>
        private enum ReadLngFileInfo
        {
            NONE,
            INFO,
            TEXTS,
        }
        #endregion //#region プロパティ
        #region 初期化
        /// <summary>
        /// 言語データを初期化する
        /// </summary>
        /// <returns>true:正常終了、false:異常終了</returns>
        public bool InitLanguage()
        {
            //ファイル名を作成
            string fileName = m_langFileHeader + Language + ".lng";
            //初期化
            this.ReadFileInfo = ReadLngFileInfo.NONE;
            // Clearing first means a missing file leaves LngData empty rather than holding an
            // earlier language.
            this.LngData.Clear();
            //ファイルの存在を確認
            if (File.Exists(fileName))
            {
				string        strLine;
				StreamReader  rs = new StreamReader(fileName, Encoding.UTF8);
				while ((strLine = rs.ReadLine()) != null)
				{
					//先頭が「；」の場合は、内容がありません（コメント）
					if (!strLine.StartsWith(";"))
					{
						//解析時の処理
						this.ReadLineAnalysis(strLine);
					}
				}
				rs.Close();
				//textの語尾まで読み込んでいれば、初期化成功
				if (this.ReadFileInfo == ReadLngFileInfo.TEXTS) 
				{
					// Success depends only on the section active at end of file. A file whose last
					// header is [TEXTS] returns true even with no entries, while a file ending in
					// [INFO] returns false although its entries were already stored.
					return true;
				}
            }
			return false;
        }
       /// <summary>
        /// 取得した文字列の解析を行います
        /// </summary>
        /// <param name="readLine">取得した一文</param>
        private void ReadLineAnalysis(string readLine)
        {
			// Anything shorter than three characters cannot hold a header such as "[x]" or a pair
			// such as "a=b", so it is ignored.
			if (readLine.Length < 3) {
				return;
			}
			//先頭の[]まで読み込む
			if ((readLine.StartsWith("[")))
			{
				//終端を検索する
				int wkend = readLine.IndexOf("]");
				// The "]" must be at index 2 or later so the name has at least one character. "[]"
				// gives 1 and a line with no "]" gives -1, and both are ignored. For "[TEXTS]",
				// wkend is 6 and Substring(1, 5) yields "TEXTS".
				if(wkend < 2) {
					return;
				}
				//存在するときは、部分文字列を取得
                this.SetReadLineInfo(readLine.Substring(1, wkend - 1));
                return;
			}
            // Splits at the first "=", so a value may itself contain "=". A line starting with "="
            // has no key and is dropped. "12=OK" gives key "12" and value "OK".
            int wkid = readLine.IndexOf("=");
            if(wkid < 1){
                return;
            }
            this.SetReadLineParameter(readLine.Substring(0, wkid), readLine.Substring(wkid + 1));
        }
        /// <summary>
        /// 読み込んだ文字から、判定するデータを取得する。
        /// </summary>
        /// <param name="info"></param>
        private void SetReadLineInfo(string info)
        {
            // Header names match case-insensitively. An unknown header leaves the section
            // unchanged, so the pairs after it go to the previous section.
            switch (info.ToUpper())
            {
                case "INFO":
                    this.ReadFileInfo = ReadLngFileInfo.INFO;
                    break;
                case "TEXTS":
                    this.ReadFileInfo = ReadLngFileInfo.TEXTS;
                    break;
            }
        }
        /// <summary>
        /// 解析データをパラメータ内に格納していく
        /// </summary>
        /// <param name="paramName">パラメータ名</param>
        /// <param name="paramData">データ内容</param>
        private void SetReadLineParameter(string paramName, string paramData)
        {
            // In the NONE state no case matches and the pair is discarded.
            switch (this.ReadFileInfo)
            {
                case ReadLngFileInfo.INFO:
                    // INFO keys are stored upper-cased, so lookups must use upper case.
                    this.LngData.LngInfo.Add(paramName.ToUpper(), paramData);
                    break;
                case ReadLngFileInfo.TEXTS:
                    int wkparam;
                    // TEXTS keys must be integers, because they are matched against language
                    // codes. A non-numeric key is silently skipped.
                    if (int.TryParse(paramName, out wkparam))
                    {
                        this.LngData.LngList.Add(wkparam, paramData);
                    }
                    break;
            }
        }
        #endregion //#region 初期化
    }
    #endregion //#region 言語設定クラス
}
