/*
 * Reads and writes application settings in four stores, and locates data files and folders near
 * the running program. The stores are per-user registry values under
 * HKEY_CURRENT_USER\Software\CompanyName\app\section, INI files through the kernel32
 * private-profile functions, per-user config sections built from the nested UserSettings class,
 * and appSettings entries in an exe configuration file. Every getter returns the caller's default
 * when the value is missing. File and folder lookups search the entry assembly's folder first and
 * then its parent folder.
 */
using System;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using Microsoft.Win32;
#pragma warning disable 1591
using System.Configuration;

namespace MELDARIA.WPFHelper
{
    /// <summary>
    /// プロファイルを処理するクラス
    /// </summary>
    public static class ProfileHelper
    {
        #region Win32API
        
        /// <summary>
        /// アプリケーションの定義するINIファイルの読み書きに関するクラス
        /// </summary>
        private class IniFileHandler
        {

	        /// <summary>
	        /// No CharSet is given, so strings are marshalled as ANSI and the runtime binds the
	        /// ANSI variant of each kernel32 function.
	        /// </summary>
	        [DllImport("KERNEL32.DLL", EntryPoint="GetPrivateProfileString")]
	        public static extern UInt32 GetPrivateProfileString(string sAppName,string sKeyName,string sDefault,
	            StringBuilder sbReturnedString,UInt32 nSize,string sFileName);
        
	        /// <summary>
	        /// The function returns the integer stored under the key, or nDefault when the key is
	        /// absent.
	        /// </summary>
	        [DllImport("KERNEL32.DLL", EntryPoint="GetPrivateProfileInt")]
	        public static extern UInt32 GetPrivateProfileInt(string sAppName,string sKeyName,int nDefault,string sFileName);
        
	        [DllImport("KERNEL32.DLL", EntryPoint="WritePrivateProfileString")]
	        public static extern UInt32 WritePrivateProfileString(string sAppName,string sKeyName,string sValue,string sFileName);
        }
        #endregion

        #region Constants

        /// <summary>
        /// 企業名
        /// </summary>
        public const string CompanyName = "MELDARIA Corporation";

        /// <summary>
        /// 最後に開いたファイル（レジストリのみ使用）
        /// </summary>
        private const string g_szEntryLastOpenedFile = "LastOpenedFile";
        #endregion

        #region Public Method

        /// <summary>
        /// エントリアセンブリのモジュールのフルパスを取得
        /// </summary>
        /// <returns>エントリアセンブリのモジュールのフルパス</returns>
        public static string GetAppPath()
        {
            // The first module of the entry assembly is its main module, so this is the full path
            // of the program file itself, including the file name.
            Module[] modules = Assembly.GetEntryAssembly().GetModules();
            return modules[0].FullyQualifiedName;
        }

        /// <summary>
        /// マイドキュメントのフォルダを取得
        /// </summary>
        /// <returns>フォルダのパス</returns>
        public static string GetPersonalDirectory()
        {
            // This folder is per user. GetProgramDataDirectory below returns the folder shared by
            // all users.
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        /// <summary>
        /// 全ユーザ共通のアプリケーションデータフォルダを取得
        /// </summary>
        /// <returns>フォルダのパス</returns>
        public static string GetProgramDataDirectory()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        }

        /// <summary>
        /// 指定SubDirに配置したファイルを取出する
        /// </summary>
        /// <param name="sFileName">取り出すファイル名</param>
        /// <param name="sSubDir">アプリケーションの直下のサブフォルダ名</param>
        /// <returns>ファイル名（フルパス）。存在しない場合はnull</returns>
        public static string SearchFile(string sFileName, string sSubDir)
        {
            // Worked example for a program at C:\App\bin\x.exe with sFileName "a.txt" and sSubDir
            // "DATA". The probes run in this order and the first hit wins: C:\App\bin\a.txt,
            // C:\App\bin\DATA\a.txt, C:\App\a.txt, C:\App\DATA\a.txt.
            string sAppPath = Path.GetDirectoryName(GetAppPath());
            string sFile = Path.Combine(sAppPath, sFileName);

            if (File.Exists(sFile) == true)
            {
                return sFile;
            }

            // アプリケーションフォルダ直下にない場合、dataフォルダ内を探す
            if (sSubDir != null && sSubDir.Length > 0)
            {
                // The subfolder probe is skipped when sSubDir is null or empty, which leaves only
                // the two plain folder probes.
                sFile = Path.Combine(Path.Combine(sAppPath, sSubDir), sFileName);
                if (File.Exists(sFile) == true)
                {
                    return sFile;
                }
            }

            // アプリケーションフォルダの上まで探す
            FileInfo fileInfo = new FileInfo(sAppPath);
            // sAppPath is a folder, so the Directory of a FileInfo built on it is the parent
            // folder; for C:\App\bin this gives C:\App.
            DirectoryInfo parent = fileInfo.Directory;
            string sParentPath = parent.FullName;

            sFile = Path.Combine(sParentPath, sFileName);
            if (File.Exists(sFile) == true)
            {
                return sFile;
            }

            // 親フォルダ直下にない場合、dataフォルダ内を探す
            if (sSubDir != null && sSubDir.Length > 0)
            {
                sFile = Path.Combine(Path.Combine(sParentPath, sSubDir), sFileName);
                if (File.Exists(sFile) == true)
                {
                    return sFile;
                }
            }

            // 最後までなかったら、ファイル無し
            return null;
        }

        /// <summary>
        /// 指定SubDirに配置したファイルを取出する
        /// </summary>
        /// <param name="sFileName">取出するファイル名</param>
        /// <returns>ファイル名(フルパス）。存在しない場合はnull</returns>
        public static string SearchFile(string sFileName)
        {
            // The default subfolder name "DATA" is used when the caller gives none.
            return SearchFile(sFileName, "DATA");
        }

        /// <summary>
        /// 指定SubDirフォルダーを探し、返却する
        /// </summary>
        /// <param name="sSubDir">サブフォルダー名</param>
        /// <returns>File : SubDirパス。存在しない場合はnull</returns>
        public static string SearchDir(string sSubDir)
        {
            // Unlike SearchFile, this checks only for the subfolder itself, first under the
            // program folder and then under its parent. For example, with C:\App\bin it tries
            // C:\App\bin\DATA and then C:\App\DATA.
            string sAppPath = Path.GetDirectoryName(GetAppPath());
            // Data 先のチェック
            string sDir = Path.Combine(sAppPath, sSubDir);

            if (Directory.Exists(sDir) == true)
            {
                return sDir;
            }

            // 上を探す
            FileInfo fileInfo = new FileInfo(sAppPath);
            DirectoryInfo parent = fileInfo.Directory;
            string sParentPath = parent.FullName;

            sDir = Path.Combine(sParentPath, sSubDir);
            if (Directory.Exists(sDir) == true)
            {
                return sDir;
            }

            return null;
        }

        /// <summary>
        /// 指定SubDirフォルダーを探し、返却する
        /// </summary>
        /// <returns>File : DataDirパス。存在しない場合は、nullを返却</returns>
        public static string SearchDir()
        {
            // The shorthand looks for the "DATA" folder.
            return SearchDir("DATA");
        }

        /// <summary>
        /// レジストリから文字列を取得する
        /// </summary>
        /// <param name="sAppName">アプリケーションの名前</param>
        /// <param name="sKeyName">セクション（カテゴリ）の名前</param>
        /// <param name="sValueName">エントリ（項目）の名前</param>
        /// <param name="sDefault">初期値</param>
        /// <returns>取得した文字列</returns>
        public static string GetProfileString(
            string sAppName, string sKeyName, string sValueName, string sDefault)
        {
            // Microsoftのアプリケーション設定記憶時の推奨レジストリ階層
            string regName = "{0}\\Software\\{1}\\{2}\\{3}";
            string sRegFullName;
            // The path is built as HKEY_CURRENT_USER\Software\CompanyName\sAppName\sKeyName. For
            // example, app "Tool" and section "Window" give
            // HKEY_CURRENT_USER\Software\CompanyName\Tool\Window.
            sRegFullName = string.Format(
                regName,
                Registry.CurrentUser.ToString(),
                CompanyName,
                sAppName,
                sKeyName);

            // 読み込む
            string sAnsi = Registry.GetValue(sRegFullName, sValueName, sDefault) as string;
            // Registry.GetValue returns null when the key does not exist and sDefault when only
            // the value is missing. The "as string" cast also turns non-string values, such as a
            // DWORD, into null, so each of these cases ends in sDefault.
            if (sAnsi != null)
            {
                return sAnsi;
            }
            return sDefault;
        }

        /// <summary>
        /// レジストリの値を取得する。
        /// </summary>
        /// <param name="sAppName">アプリケーションの名前</param>
        /// <param name="sKeyName">セクション（カテゴリ）の名前</param>
        /// <param name="sValueName">エントリ（項目）の名前</param>
        /// <param name="nDefault">初期値</param>
        /// <returns>取得した値</returns>
        public static int GetProfileInt(
            string sAppName, string sKeyName, string sValueName, int nDefault)
        {
            // Microsoftのアプリケーション設定記憶時の推奨レジストリ階層
            string regName = "{0}\\Software\\{1}\\{2}\\{3}";
            string sRegFullName;
            // The key path is built the same way as in GetProfileString, so the string and int
            // accessors address the same section.
            sRegFullName = string.Format(
                regName,
                Registry.CurrentUser.ToString(),
                CompanyName,
                sAppName,
                sKeyName);

            // 全部読み込んで、無い場合は、初期値を渡す
            object obj = Registry.GetValue(sRegFullName, sValueName, nDefault);
            // A DWORD value converts directly. A string value such as "42" converts as well, but a
            // non-numeric string makes Convert.ToInt32 throw to the caller, because nothing here
            // catches it.
            return (obj != null) ? (Convert.ToInt32(obj)) : (nDefault);
        }

        /// <summary>
        /// レジストリからuintを取得する
        /// </summary>
        /// <param name="sAppName">アプリケーションの名前</param>
        /// <param name="sKeyName">セクション（カテゴリ）の名前</param>
        /// <param name="sValueName">エントリ（項目）の名前</param>
        /// <param name="nDefault">初期値</param>
        /// <returns>uint</returns>
        public static uint GetProfileUInt(
            string sAppName, string sKeyName, string sValueName, uint nDefault)
        {
            // プロファイルより文字列にて取得
            string sString = GetProfileString(sAppName, sKeyName, sValueName, string.Empty);
            // The value is read as a string, so a DWORD value, such as one written by
            // WriteProfileInt, yields the empty default here and the method returns nDefault.
            if (sString.Length > 0)
            {
                try
                {
                    // Text like "-1" overflows and text like "abc" fails to parse; both exceptions
                    // are logged, and nDefault is returned instead.
                    return Convert.ToUInt32(sString);
                }
                catch(Exception e)
                {
                    LoggingHelper.ErrorLog(e);
                }
            }
            return nDefault;            
        }

        /// <summary>
        /// レジストリへ文字列を書き込む
        /// </summary>
        /// <param name="sAppName">アプリケーションの名前</param>
        /// <param name="sKeyName">セクション（カテゴリ）の名前</param>
        /// <param name="sValueName">エントリ（項目）の名前</param>
        /// <param name="sString">書き込む文字列</param>
        public static void WriteProfileString(
            string sAppName, string sKeyName, string sValueName, string sString)
        {
            // Microsoftのアプリケーション設定記憶時の推奨レジストリ階層
            string regName = "{0}\\Software\\{1}\\{2}\\{3}";
            string sRegFullName;
            // Registry.SetValue creates any missing keys along this path, so the first write needs
            // no setup.
            sRegFullName = string.Format(
                regName,
                Registry.CurrentUser.ToString(),
                CompanyName,
                sAppName,
                sKeyName);

            // 書き込む
            Registry.SetValue(
                sRegFullName,
                sValueName,
                sString,
                RegistryValueKind.String);
        }

        /// <summary>
        /// レジストリの値を書き込む。
        /// </summary>
        /// <param name="sAppName">アプリケーションの名前</param>
        /// <param name="sKeyName">セクション（カテゴリ）の名前</param>
        /// <param name="sValueName">エントリ（項目）の名前</param>
        /// <param name="nValue">書き込む値</param>
        public static void WriteProfileInt(
            string sAppName, string sKeyName, string sValueName, int nValue)
        {
            // Microsoftのアプリケーション設定記憶時の推奨レジストリ階層
            string regName = "{0}\\Software\\{1}\\{2}\\{3}";
            string sRegFullName;
            // The value is stored as REG_DWORD. GetProfileInt can read it back, but GetProfileUInt
            // cannot, because that method only reads strings.
            sRegFullName = string.Format(
                regName,
                Registry.CurrentUser.ToString(),
                CompanyName,
                sAppName,
                sKeyName);

            // 書き込む
            Registry.SetValue(
                sRegFullName,
                sValueName,
                nValue,
                RegistryValueKind.DWord);
        }

        /// <summary>
        /// INIファイルから文字列を取得する。
        /// </summary>
        /// <param name="sAppName">セクション名</param>
        /// <param name="sKeyName">キー名</param>
        /// <param name="sDefault">初期値</param>
        /// <param name="sFileName">ファイル名</param>
        /// <returns>取得した文字列</returns>
        public static string GetPrivateProfileString(
            string sAppName, string sKeyName, string sDefault, string sFileName)
        {
            // The buffer holds 1024 characters including the terminator, so longer INI values come
            // back truncated.
            StringBuilder sb = new StringBuilder(1024);
            UInt32 nLen = IniFileHandler.GetPrivateProfileString(
                sAppName, sKeyName, sDefault, sb, 1024, sFileName);
            // A return of 0 means either a missing key or an empty value, and both give sDefault.
            // A key present with an empty value therefore cannot be told apart from an absent one.
            if (nLen != 0)
            {
                return sb.ToString();
            }
            return sDefault;
        }

        /// <summary>
        /// INIファイルから値を取得する。
        /// </summary>
        /// <param name="sAppName">セクション名</param>
        /// <param name="sKeyName">キー名</param>
        /// <param name="nDefault">初期値</param>
        /// <param name="sFileName">ファイル名</param>
        /// <returns>取得した値</returns>
        public static uint GetPrivateProfileInt(
            string sAppName, string sKeyName, uint nDefault, string sFileName)
        {
            // The unsigned default is cast to int for the API call, and the result is returned
            // unchanged as a uint.
            return IniFileHandler.GetPrivateProfileInt(sAppName, sKeyName, (int)nDefault, sFileName);
        }

        /// <summary>
        /// INIファイルへ文字列を書き込む。
        /// </summary>
        /// <param name="sAppName">セクション名</param>
        /// <param name="sKeyName">キー名</param>
        /// <param name="sString">値</param>
        /// <param name="sFileName">ファイル名</param>
        /// <returns>true : 成功, false: 失敗</returns>
        public static bool WritePrivateProfileString(
            string sAppName, string sKeyName, string sString, string sFileName)
        {
            // WritePrivateProfileString()のReturnは大丈夫だったら、0以外になる。
            UInt32 nRet = IniFileHandler.WritePrivateProfileString(
                sAppName, sKeyName, sString, sFileName);
            // Under the Win32 function, a null sString deletes the key and a null sKeyName deletes
            // the whole section; both report success the same way as a normal write.
            if (nRet != 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// ユーザ個人設定ファイルから値を取得する
        /// </summary>
        /// <param name="sKeyName">キー名</param>
        /// <param name="sDefault">初期値</param>
        /// <returns>取得した値</returns>
        public static string GetUserProfileString(string sKeyName, string sDefault)
        {
            // configurationインスタンスを作る
            Configuration configuration
                 = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
            // PerUserRoamingAndLocal opens the local user.config layered over the roaming and exe
            // configurations. Each setting is its own section named sKeyName, holding a single
            // "value" attribute.
            if (configuration != null)
            {
                // スコープを絞る（configurationSections）
                ConfigurationSectionCollection configurationSections
                     = configuration.Sections;
                if (configurationSections != null)
                {
                    // sKeyNameを付けておく
                    UserSettings userSettings = configurationSections[sKeyName] as UserSettings;
                    // A section with this name that is not a UserSettings also ends up as null,
                    // which returns sDefault.
                    if (userSettings != null)
                    {
                        return userSettings.Value;
                    }
                }
            }
            // 見つからなかった場合
            return sDefault;
        }

        /// <summary>
        ///アプリケーション共通設定ファイルから値を取得する
        /// </summary>
        /// <param name="sKeyName">キー名</param>
        /// <param name="sDefault">初期値</param>
        /// <returns>取得した値</returns>
        public static string GetAppProfileString(string sKeyName, string sDefault)
        {
            // Passing null selects the running program's own configuration.
            return GetAppProfileString(sKeyName, sDefault, null);
        }

        /// <summary>
        ///アプリケーション共通設定ファイルから値を取得する
        /// </summary>
        /// <param name="sKeyName">キー名</param>
        /// <param name="sDefault">初期値</param>
        /// <param name="sConfigFilePath">config ファイルのパス</param>
        /// <returns>取得した値</returns>
        public static string GetAppProfileString(string sKeyName, string sDefault, string sConfigFilePath)
        {
            Configuration configuration;
            // configurationインスタンスを作る
            if (sConfigFilePath == null)
            {
                // ConfigurationUserLevel.None opens the exe configuration shared by all users of
                // the program, not the per-user file.
                configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            }
            else
            {
                // This overload treats its argument as the path of an executable and opens the
                // configuration belonging to that executable.
                configuration = ConfigurationManager.OpenExeConfiguration(sConfigFilePath);
            }
            if (configuration != null)
            {
                // アプリケーションキーを持ってくる
                AppSettingsSection appSettings = configuration.AppSettings;
                if (appSettings != null)
                {
                    // アプリケーションのキー
                    KeyValueConfigurationCollection keyValueConfiguration = appSettings.Settings;
                    if (keyValueConfiguration != null)
                    {
                        // The indexer returns null for a missing key, which falls through to
                        // sDefault.
                        KeyValueConfigurationElement element = keyValueConfiguration[sKeyName];
                        if (element != null)
                        {
                            return element.Value;
                        }
                    }
                }
            }
            return sDefault;
        }

        /// <summary>
        /// ユーザ個人設定ファイルへ値を書き込む
        /// </summary>
        /// <param name="sKeyName">キー名</param>
        /// <param name="sString">値</param>
        /// <returns>true:成功, false:失敗</returns>
        public static bool WriteUserProfileString(string sKeyName, string sString)
        {
            // configurationインスタンスを作る
            Configuration configuration
                = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
            if (configuration != null)
            {
                // スコープを絞る（configurationSections）
                ConfigurationSectionCollection configurationSections
                     = configuration.Sections;
                if (configurationSections != null)
                {
                    // sKeyNameを付けておく
                    UserSettings userSettings = configurationSections[sKeyName] as UserSettings;
                    if (userSettings == null)
                    {
                        // A missing section is created on the first write. Later reads find it by
                        // the same name.
                        userSettings = new UserSettings();
                        // この行がとっても大事です。
                        // 最悪Admin権限がなくても書き込めるようになります。
                        userSettings.SectionInformation.AllowExeDefinition =
                            ConfigurationAllowExeDefinition.MachineToLocalUser;
                        // Adding the section also writes a section declaration naming the
                        // UserSettings type, which lets later reads turn it back into a
                        // UserSettings.
                        configurationSections.Add(sKeyName, userSettings);
                    }
                    // セットし保存する
                    userSettings.Value = sString;
                    // Save writes only to the per-user file opened above. Exceptions from Save
                    // reach the caller instead of turning into a false result.
                    configuration.Save();
                    return true;
                }
            }
            // False is returned only when the configuration or its section collection is null.
            return false;
        }

        /// <summary>
        /// アプリケーション共通設定ファイルへ値を書き込む
        /// </summary>
        /// <param name="sKeyName">キー名</param>
        /// <param name="sString">値</param>
        /// <returns>true:成功, false:失敗</returns>
        public static bool WriteAppProfileString(string sKeyName, string sString)
        {
            return WriteAppProfileString(sKeyName, sString, null);
        }

        /// <summary>
        /// アプリケーション共通設定ファイルへ値を書き込む
        /// </summary>
        /// <param name="sKeyName">キー名</param>
        /// <param name="sString">値</param>
        /// <param name="sConfigFilePath">config ファイルのパス</param>
        /// <returns>true:成功, false:失敗</returns>
        public static bool WriteAppProfileString(string sKeyName, string sString, string sConfigFilePath)
        {
            Configuration configuration;
            // configurationインスタンスを作る
            if (sConfigFilePath == null)
            {
                // The configuration is opened the same way as in GetAppProfileString, so reads and
                // writes address the same file.
                configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            }
            else
            {
                configuration = ConfigurationManager.OpenExeConfiguration(sConfigFilePath);
            }
            if (configuration != null)
            {
                // アプリケーションキーを持ってくる
                AppSettingsSection appSettings = configuration.AppSettings;
                if (appSettings != null)
                {
                    // アプリケーションのキー
                    KeyValueConfigurationCollection keyValueConfiguration = appSettings.Settings;
                    if (keyValueConfiguration != null)
                    {
                        KeyValueConfigurationElement element = keyValueConfiguration[sKeyName];
                        if (element != null)
                        {
                            // An existing key is overwritten in place; a new key is added. So a
                            // duplicate key never arises.
                            element.Value = sString;
                        }
                        else
                        {
                            keyValueConfiguration.Add(sKeyName, sString);
                        }
                        // 保存する
                        configuration.Save();
                        // True is returned after Save completes. Exceptions from Save, such as a
                        // missing write permission on the configuration file, reach the caller.
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region UserSettings
        /// <summary>
        /// ユーザ個人設定ファイル用定義
        /// </summary>
        private class UserSettings : ConfigurationSection
        {
            /// <summary>
            /// プロパティコレクション
            /// </summary>
            private ConfigurationPropertyCollection m_properties;
            /// <summary>
            /// プロパティ
            /// </summary>
            private ConfigurationProperty m_value;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public UserSettings()
            {
                // The Properties override returns this collection, so the section recognises
                // exactly one attribute, "value", with an empty string as its default.
                m_properties = new ConfigurationPropertyCollection();

                m_value = new ConfigurationProperty("value", typeof(String), "");
                m_properties.Add(m_value);
            }
            /// <summary>
            /// プロパティコレクション取得
            /// </summary>
            protected override ConfigurationPropertyCollection Properties
            {
                get
                {
                    return m_properties;
                }
            }
            /// <summary>
            /// 値取得、設定
            /// </summary>
            public string Value
            {
                get
                {
                    // The indexer name must match the property registered in the constructor; any
                    // other name would not resolve.
                    return this["value"] as string;
                }
                set
                {
                    this["value"] = value;
                }
            }
        }
        #endregion
    }
}
#pragma warning restore 1591
