/*
 * Builds a printable settings report from the configuration dataset, saves it as an XPS file in a
 * per-system folder under the common application data directory, and shows that file in the
 * dialog's document viewer. The constructor stores the system name, dataset and language data
 * before calling Print, which reads all three.
 */
using System;
using System.IO;
using System.IO.Packaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Xps.Packaging;
using System.Windows.Xps.Serialization;

namespace ConfigurationSoft
{
    /// <summary>
    /// Dialog_Print.xaml の相互作用ロジック
    /// </summary>
    public partial class Dialog_Print : Window
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="systemName"></param>
        public Dialog_Print(String systemName, ConfigDataSet db, Dictionary.LanguageData lngData)
        {
            // 変数初期化処理
            SystemName = systemName;    // システム名
            DB = db;                    // DBデータ
            LngData = lngData;          // 言語データ

            // Must run before Print, because Print assigns to documentViewer, which exists only
            // after the XAML is loaded.
            InitializeComponent();

            Print();

        }

        /// <summary>
        /// システム名
        /// </summary>
        public String SystemName { get; set; }

        /// <summary>
        /// DB格納エリア
        /// </summary>
        public ConfigDataSet DB { private get; set; }

        /// <summary>
        /// 言語データ
        /// </summary>
        private Dictionary.LanguageData LngData { get; set; }

        /// <summary>
        /// 印刷用ドキュメントを作成する
        /// </summary>
        private void Print()
        {
            FlowDocumentPageViewer fdPageView = new FlowDocumentPageViewer();

            // Flow Documentを作成する
            FlowDocument document = new FlowDocument();

            // PrintImage needs SystemName and DB set and the language loaded before
            // GetFlowDocumentData is called.
            PrintImage PrintImageData = new PrintImage();
            PrintImageData.SystemName = this.SystemName;    // プリント対象のシステム名
            PrintImageData.DB = this.DB;                    // DBデータ
            PrintImageData.InitLanguage(this.LngData);      // 言語セット    
            document = PrintImageData.GetFlowDocumentData();
            // Width and padding are set before serialization so that the saved pages are laid out
            // with them.
            document.ColumnWidth = 816;
            document.PagePadding = new System.Windows.Thickness(60);
            fdPageView.Document = document;

            // Paginatorを取得する
            DocumentPaginator paginator = fdPageView.Document.DocumentPaginator;

            // Package.Open with FileMode.Create does not create missing folders, so the per-system
            // folder is created first.
            if (Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "MELDARIA\\N-8000\\" + SystemName)) == false)
            {
                // ディレクトリ作成
                Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "MELDARIA\\N-8000\\" + SystemName));
            }
            string appData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "MELDARIA\\N-8000");
            string bookFilePath = System.IO.Path.Combine(appData, SystemName, @"setting.xps");

            // FileMode.Create overwrites any earlier setting.xps for the same system. The using
            // blocks flush and close the package before the file is reopened for reading below.
            using (Package package = Package.Open(bookFilePath, FileMode.Create))
            {
                using (XpsDocument xpsDocument = new XpsDocument(package, CompressionOption.Maximum))
                {
                    XpsSerializationManager rsm = new XpsSerializationManager(
                        new XpsPackagingPolicy(xpsDocument), false);
                    rsm.SaveAsXaml(paginator);
                }
            }

            // [書込PC]印刷のドキュメントビューワーを刷新
            XpsDocument fixedDoc = new XpsDocument(bookFilePath, FileAccess.Read);
            this.documentViewer.Document = fixedDoc.GetFixedDocumentSequence();
            // The XPS file stays open while the viewer shows its pages and is closed only when the
            // window closes.
            this.Closed += (s, e) => fixedDoc.Close();

        }
    }
}
