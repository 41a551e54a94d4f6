using System;
using System.Linq;
using System.Windows;
using System.Threading;

namespace ConfigurationSoft
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
	public partial class App : Application
	{
		private const string MUTEX_NAME = "N-8000ConfigurationSoft";
		private static Mutex mutex;

		public App()
		{
			// 初始化Mutex对象，第二个参数是Mutex的名称。
			bool	isLocked;
			// isLocked is false when another instance already holds the named mutex.
			mutex = new Mutex(false, MUTEX_NAME, out isLocked);
			// 判断是否已经存在了相同名称的Mutex
			if (!isLocked) 
			{
				// 结束
				this.Shutdown();
			}

			// Keeps the mutex reachable so the name stays held while the application runs.
			System.GC.KeepAlive( mutex );
		}

		protected override void OnExit(ExitEventArgs e)
		{
			// 释放当前线程加在Mutex对象上的锁，并销毁。
			mutex.Close();
			mutex = null;
			base.OnExit(e);
		}

		[STAThread]
		public static void Main()
		{
            // Shown before the App is built; Show(true) closes it on its own once the first window
            // opens.
            SplashScreen		splashScreen = new SplashScreen("resource/splash.png");
            splashScreen.Show(true);
            App app = new App();
            app.InitializeComponent();
            app.Run();// warning : if remove StartupUri="Window_ConfigMain.xaml" from App.xaml, splashScreen will close at once after this.Show(true)
        }
	}
}
