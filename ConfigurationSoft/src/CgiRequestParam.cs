/*
 * Holds the host, authentication and post-data settings for one CGI request and answers the
 * ICgiHostInfo queries from them. The URL comes from the host parameters unless changeUrl has
 * stored an override. GetUrl returns only the host whenever the method is GET and a data creator
 * is present. Type starts as GET and changes only through changeUrl or its public setter.
 */
using System;

using MELDARIA.CommonLib.Net;
using MELDARIA.CommonLib.Net.Interface;
using MELDARIA.CommonLib.Net.CgiPostData;

namespace ConfigurationSoft
{
    /// <summary>
    /// CGIリクエストパラメータ
    /// </summary>
    public class CgiRequestParam : ICgiHostInfo
    {
        /// <summary>
        /// CGIリクエストパラメータのコンストラクタ
        /// </summary>
        /// <param name="hostParam">ホスト情報</param>
        /// <param name="auth">認証情報</param>
        /// <param name="dataCreator">送信データ作成クラス</param>
        public CgiRequestParam(CgiHostParam hostParam, CgiAuthItem auth, CgiMultipartFormPostDataCreator dataCreator)
        {
            this.HostParam = hostParam;
            // Requests start as GET with no override, so with a non-null data creator GetUrl
            // returns the host until the type is changed.
            this.Type = CgiMethodType.GET;
            this.Auth = auth;
            this.DataCreator = dataCreator;
            this.OverrideUrl = null;
        }

        /// <summary>
        /// Replaces everything after the first '/' that follows the last ':' of the current URL and
        /// sets the method type. For example, a URL ending in ':80/old.cgi' with url 'new.cgi'
        /// keeps the text up to ':80/' and appends 'new.cgi'. If there is no ':' past index 0, or
        /// no '/' after it, neither the URL nor the type changes.
        /// </summary>
        public void changeUrl(String url, CgiMethodType type)
        {
            // The prefix comes from GetUrl, so it depends on the current Type and on any earlier
            // override.
            String urlSrc = this.GetUrl();
            Int32 len;

            // 最後の : まで読み飛ばす
            if((len = urlSrc.LastIndexOf(":")) > 0)
            {
                // / を見つける
                if ((len = urlSrc.IndexOf("/", len)) > 0)
                {
                    this.OverrideUrl = urlSrc.Substring(0, len + 1) + url;
                    this.Type = type;
                }
            }
        }

        /// <summary>
        /// ホストの情報
        /// </summary>
        public CgiHostParam HostParam { get; private set; }

        /// <summary>
        /// CGIのメソッド種別
        /// </summary>
        public CgiMethodType Type { get; set; }

        /// <summary>
        /// 連動システムの名称
        /// </summary>
        public String SystemName
        {
            get
            {
                // A missing auth item yields an empty string rather than null; Password below does
                // the same.
                if (Auth == null)
                    return String.Empty;

                return Auth.SystemName;
            }
        }

        /// <summary>
        /// パスワード
        /// </summary>
        public String Password
        {
            get
            {
                if (Auth == null)
                    return String.Empty;

                return Auth.Password;
            }
        }

        /// <summary>
        /// 認証情報
        /// </summary>
        public CgiAuthItem Auth { get; private set; }

        /// <summary>
        /// 送信データ作成クラス
        /// </summary>
        public CgiMultipartFormPostDataCreator DataCreator { get; private set; }

        /// <summary>
        /// 上書きURL
        /// </summary>
        public String OverrideUrl { get; private set; }

        /// <summary>
        /// IPアドレスの情報取得
        /// </summary>
        /// <returns></returns>
        public String GetIPAddress()
        {
            return this.HostParam.GetIPAddress();
        }

        /// <summary>
        /// ポートの情報取得
        /// </summary>
        /// <returns></returns>
        public Int32 GetPort()
        {
            return this.HostParam.GetPort();
        }

        /// <summary>
        /// URLの情報取得
        /// </summary>
        /// <returns></returns>
        public String GetUrl()
        {
            // A GET with post data ignores both the override and the full URL, so an override
            // stored with type GET has no effect here while a data creator exists.
            if (Type == CgiMethodType.GET && DataCreator != null)
                return this.HostParam.GetHost();

            if (this.OverrideUrl == null)
            {
                return this.HostParam.GetUrl();
            }

            return OverrideUrl;
        }
    }
}
