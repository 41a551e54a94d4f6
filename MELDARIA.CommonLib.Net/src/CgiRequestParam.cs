/*
 * Holds the settings for one CGI request: method, host, body creator, BASIC credentials, timeout
 * and proxy use. The constructor turns proxy use on and sets the timeout to 10000.
 */
using System.Net.Security;
using MELDARIA.CommonLib.Net.Interface;

namespace MELDARIA.CommonLib.Net
{
	public class CgiRequestParam
	{
		private CgiMethodType _method;
		private ICgiHostInfo _host;
		private ICgiPostDataCreator _data;
		private string _userName;
		private string _password;
		private int _timeout;
		private bool _useOfProxy;

		/// <summary>
		/// Matches the 10000 default that CgiWorker uses.
		/// </summary>
		private int _defaultTimeout = 10000;

		public CgiRequestParam()
		{
			InitRequestParam();
		}

		public CgiMethodType Method
		{
			get { return _method; }
			set { _method = value; }
		}
		public ICgiHostInfo Host
		{
			get { return _host; }
			set { _host = value; }
		}
		public ICgiPostDataCreator Data
		{
			get { return _data; }
			set { _data = value; }
		}
		public string UserName
		{
			get { return _userName; }
			set { _userName = value; }
		}
		public string PassWord
		{
			get { return _password; }
			set { _password = value; }
		}
		public int Timeout
		{
			get { return _timeout; }
			set { _timeout = value; }
		}
		public bool UseofProxy
		{
			get { return _useOfProxy; }
			set { _useOfProxy = value; }
		}

		/// <summary>
		/// Goes through the property setters, so any logic later added to them also runs for the
		/// defaults.
		/// </summary>
		private void InitRequestParam()
		{
			UseofProxy = true;
			Timeout = _defaultTimeout;
		}
	}
}
