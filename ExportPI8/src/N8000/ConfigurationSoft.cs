/*
 * Reads the install directory from the App Paths registry entry for N8000.exe and checks the file
 * version of ConfigurationSoft.exe found there; if it passes, it opens the configuration database
 * and starts a worker thread. The worker writes one .pi8 file per SystemInfo row, each under its
 * own folder in the common application data directory. When the worker finishes, it calls the
 * stored delegate, which posts a shutdown onto the UI thread through the dispatcher captured in
 * the constructor. Every other path through the constructor shuts the application down.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Threading;
using System.Windows.Controls;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Microsoft.Win32;

using System.Windows.Markup;
using System.Windows.Threading;


using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;


namespace N8000
{
	public enum KindOfIPAddr
	{
		IPv4Network,
		IPv4Global,
		IPv4LoopBack,
		IPv4BroadCast,
		IPv4MultiCast,
		IPv4ClassE,
		IPv6Global,
		IPv6LinkLocal,
		IPv6LoopBack,
		IPv6AnyCast,
		IPv6MultiCast,
		Invalid,
	};

	public struct stEquipmentAndSomeNo
	{
		public Int16 equipment;
		public Int16 otherNo;
	};

	public struct stIDAndSomeNo
	{
		public Int16 ID;
		public Int16 otherNo;
	};

}

namespace ConfigurationSoft
{
	/// <summary>
	/// window_configmain.xaml の相互作用ロジック
	/// </summary>
	public partial class Window1 : Window
	{
		Dispatcher m_dspCallback;
		Action m_dlgMainProc;
		ConfigDataSet DB;

		public Window1()
		{
			// XAML ファイル (window_configmain.xaml) の読み込み
			this.InitializeComponent();
			// Captured here on the UI thread so the worker can post back to it;
			// Dispatcher.CurrentDispatcher read on the worker thread would give a different
			// dispatcher.
			m_dspCallback = Dispatcher.CurrentDispatcher;

			//----プログラムインストールパスの取得
			string strRegPath = @"Software\Microsoft\Windows\CurrentVersion\App Paths\N8000.exe";
			string strValueName = "Path";
			string strInstallDir;

			try
			{
				RegistryKey regkey = Registry.LocalMachine.OpenSubKey(strRegPath);
				// If the key is absent, OpenSubKey returns null, GetValue then throws, and the
				// catch below shuts down.
				strInstallDir = (string)regkey.GetValue(strValueName);
				regkey.Close();

				// The registry value is concatenated without Path.Combine, so it must already end
				// with a path separator.
				String strExeFile = strInstallDir + "ConfigurationSoft.exe";
				if( File.Exists(strExeFile) )
				{
					FileVersionInfo ver = GetExeVersion(strExeFile);
					if( ver == null )
					{
						MessageBox.Show("Can't get file version of ConfigurationSoft.exe!", "Error", MessageBoxButton.OK);
						Application.Current.Shutdown();
					}
					else if (
						ver.FileMajorPart == 2
						&& ver.FileBuildPart <= 2
						&& ver.FilePrivatePart <= 6
						)
					{
                        DB = new ConfigDataSet();
                        if (DB == null)
                        {
                            MessageBox.Show("Can't find DB!", "Error", MessageBoxButton.OK);
                            Application.Current.Shutdown();
                        }
                        DB.ConnectDB();
                        if (DB == null)
                        {
                            MessageBox.Show("Can't connect DB!", "Error", MessageBoxButton.OK);
                            Application.Current.Shutdown();
                        }
						    // Wired before the thread starts so MainProc finds the delegate set
						    // when it finishes.
						    m_dlgMainProc += OnReceive;		//Receiveイベントハンドラ設定
						    Thread thr = new Thread(MainProc);
						    thr.Start();
						    // Returning here is the only way to skip the Shutdown at the end of
						    // the constructor.
						    return;
					}
				}
			}
			catch(Exception )
			{
				Application.Current.Shutdown();
			}

			Application.Current.Shutdown();
		}

		void OnReceive()
		{
			// OnReceive runs on the worker thread, so Shutdown is queued onto the UI thread that
			// owns the Application.
			Action dlgReq = OnReceiveEvent;
			//メインスレッド上の処理を呼び出す
			m_dspCallback.BeginInvoke(
				DispatcherPriority.Normal,
				dlgReq
				);
		}

		void OnReceiveEvent()
		{
			Application.Current.Shutdown();
		}

		FileVersionInfo GetExeVersion(String filename)
		{
			FileVersionInfo ver = null;

			try
			{
				ver = FileVersionInfo.GetVersionInfo(filename);
			}
			catch (Exception ex)
			{
				// On failure the message is shown and null is returned, which the constructor
				// treats as fatal.
				MessageBox.Show(ex.Message);
			}

			return ver;
		}

		void MainProc()
		{
			// A null filter selects every row, sorted by system_name ascending.
			DataRow[] data_rows = DB.SystemInfo.Select(null, "system_name");
			if( data_rows.Count() != 0 )
			{
				foreach (DataRow data_row in data_rows)
				{
					DBDataConverter DBConverter = new DBDataConverter(DB, data_row["system_name"].ToString());

					//ディレクトリが無ければ、作る
					if (!Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"MELDARIA\N-8000\" + data_row["system_name"].ToString())))
					{
						// CreateDirectory also creates any missing parent folders.
						Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"MELDARIA\N-8000\" + data_row["system_name"].ToString()));
					}

                    // The system name is used twice, as folder and as file name:
                    // <name>\<name>.pi8.
                    String strPi8File = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"MELDARIA\N-8000\" + data_row["system_name"].ToString() + @"\" + data_row["system_name"].ToString() + ".pi8");
                    DBConverter.MakePI8File(strPi8File);
				}
			}

			if (m_dlgMainProc != null)
			{
				m_dlgMainProc();
			}

		}

	}
}
