namespace SA2633.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder が ResGen またけ Visual Studio のようなツールを使用して 
    // クラスを再生成することによって自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に 
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        ///   既定のコンストラクタ。プログラムでは使用しないでください。
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SA2633.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   すべての検索に対して現在のスレッドの CurrentUICulture プロパティをオーバーライドします
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap BRILAVEL_LOGO_15mm_RGB {
            get {
                object obj = ResourceManager.GetObject("BRILAVEL_LOGO_15mm_RGB", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon icon_SA2633 {
            get {
                object obj = ResourceManager.GetObject("icon_SA2633", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap image_measure_45x32 {
            get {
                object obj = ResourceManager.GetObject("image_measure_45x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap image_multiPlot_30x21 {
            get {
                object obj = ResourceManager.GetObject("image_multiPlot_30x21", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap image_slurryAnalysis_55x44 {
            get {
                object obj = ResourceManager.GetObject("image_slurryAnalysis_55x44", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap image_stop_40x40 {
            get {
                object obj = ResourceManager.GetObject("image_stop_40x40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Localized string similar to 測定装置はアップデートされました。
        ///再起動を行うことで、アップデートを適用します。
        ///もう一度同じメッセージが表示されなくなるまで、再起動を行ってください。
        ///
        ///★手順
        ///1. 測定装置を終了してください。
        ///2. 測定装置を再度起動してください。
        ///.
        /// </summary>
        internal static string msgAppRestart {
            get {
                return ResourceManager.GetString("msgAppRestart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to ポートが異なります。通信ポートを確認してください。.
        /// </summary>
        internal static string msgComCheckComPort {
            get {
                return ResourceManager.GetString("msgComCheckComPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 接続設定を確認して下さい。.
        /// </summary>
        internal static string msgComCheckSettings {
            get {
                return ResourceManager.GetString("msgComCheckSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 通信確認Completed!  通信成功：{0}個.
        /// </summary>
        internal static string msgComConfirmed {
            get {
                return ResourceManager.GetString("msgComConfirmed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 装置とPCが通信できていません。通信経路を確認して下さい。.
        /// </summary>
        internal static string msgComNotConnect {
            get {
                return ResourceManager.GetString("msgComNotConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 「{0}」補正は中止されました。.
        /// </summary>
        internal static string msgCorrCanceled {
            get {
                return ResourceManager.GetString("msgCorrCanceled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 測定条件を確認し補正を取り直してください。.
        /// </summary>
        internal static string msgCorrCheckConfig {
            get {
                return ResourceManager.GetString("msgCorrCheckConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 「{0}」補正は完了しました。.
        /// </summary>
        internal static string msgCorrCompleted {
            get {
                return ResourceManager.GetString("msgCorrCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 「中断」ボタンが選択されたため、補正を中断しました。.
        /// </summary>
        internal static string msgCorrErrOther {
            get {
                return ResourceManager.GetString("msgCorrErrOther", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 補正結果が不正です。補正とケーブルの状態を確認し、もう一度補正を行ってください。.
        /// </summary>
        internal static string msgCorrFailed {
            get {
                return ResourceManager.GetString("msgCorrFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to ## 開放補正の準備をしてください。.
        /// </summary>
        internal static string msgCorrOpenSet {
            get {
                return ResourceManager.GetString("msgCorrOpenSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 補正を開始します。.
        /// </summary>
        internal static string msgCorrPerform {
            get {
                return ResourceManager.GetString("msgCorrPerform", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 「OK」ボタンを押してください。.
        /// </summary>
        internal static string msgCorrPushOK {
            get {
                return ResourceManager.GetString("msgCorrPushOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to ## 短絡補正の準備をしてください。.
        /// </summary>
        internal static string msgCorrShortSet {
            get {
                return ResourceManager.GetString("msgCorrShortSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 制限時間を過ぎました。補正を中止します。.
        /// </summary>
        internal static string msgCorrTimeout {
            get {
                return ResourceManager.GetString("msgCorrTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to デバイスの数が不正です。
        ///
        ///装置の設定 [{0}]: {1}台
        ///検索された装置
        ///(1)Rs232c: {2}台
        ///(2)Usb: {3}台
        ///(3)Lan: {4}台.
        /// </summary>
        internal static string msgDeviceCountErr {
            get {
                return ResourceManager.GetString("msgDeviceCountErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 測定の開始に失敗しました。.
        /// </summary>
        internal static string msgDeviceStartErr {
            get {
                return ResourceManager.GetString("msgDeviceStartErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 停止処理に失敗しました。再度「測定終了」ボタンを押すことで対処される場合があります。それでも改善しない場合，「Exit」ボタンで装置を終了してください。.
        /// </summary>
        internal static string msgDeviceStopErr {
            get {
                return ResourceManager.GetString("msgDeviceStopErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 測定は中止されました。.
        /// </summary>
        internal static string msgMeasCancelled {
            get {
                return ResourceManager.GetString("msgMeasCancelled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 測定時に問題が発生しました。再度「測定開始」ボタンを押すことで対処される場合があります。それでも改善しない場合，「リセット」ボタンで装置を再起動させてください。.
        /// </summary>
        internal static string msgMeasError {
            get {
                return ResourceManager.GetString("msgMeasError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 測定は正常に完了しましたが、測定した周波数が指定された周波数と一致しなかったか、一部無効なデータが含まれていました。予期しない動作となる場合がありますので、「測定周波数」に記載されている周波数を確認して下さい。
        ///周波数は不定になることがあります。再度、測定を実行して下さい。.
        /// </summary>
        internal static string msgMeasErrorFreq {
            get {
                return ResourceManager.GetString("msgMeasErrorFreq", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to デバイスとの通信に失敗しました。.
        /// </summary>
        internal static string msgMeasFinishErr {
            get {
                return ResourceManager.GetString("msgMeasFinishErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 測定が完了しました。.
        /// </summary>
        internal static string msgMeasFinishOk {
            get {
                return ResourceManager.GetString("msgMeasFinishOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to ファイルのダウンロードに失敗しました。.
        /// </summary>
        internal static string msgUpdateDownloadFailed {
            get {
                return ResourceManager.GetString("msgUpdateDownloadFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to ファイルをダウンロード中です。.
        /// </summary>
        internal static string msgUpdateDownloading {
            get {
                return ResourceManager.GetString("msgUpdateDownloading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to このアプリケーションは最新です。.
        /// </summary>
        internal static string msgUpdateLatestVersion {
            get {
                return ResourceManager.GetString("msgUpdateLatestVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to このアプリケーションに新しいバージョンがあります。アップデートファイルをダウンロードしアプリケーションをアップデートして下さい。.
        /// </summary>
        internal static string msgUpdateLatestVersionAvailable {
            get {
                return ResourceManager.GetString("msgUpdateLatestVersionAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to アップデートチェックを行う為に、インターネットに接続されているかご確認ください。.
        /// </summary>
        internal static string msgUpdateNotConnectedInternet {
            get {
                return ResourceManager.GetString("msgUpdateNotConnectedInternet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to アップデート操作がキャンセルされました。.
        /// </summary>
        internal static string msgUpdateOperationCanceled {
            get {
                return ResourceManager.GetString("msgUpdateOperationCanceled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 通信確認：　NG.
        /// </summary>
        internal static string statusComConnectERROR {
            get {
                return ResourceManager.GetString("statusComConnectERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 通信確認：　OK.
        /// </summary>
        internal static string statusComConnectOK {
            get {
                return ResourceManager.GetString("statusComConnectOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 補正：　CANCEL.
        /// </summary>
        internal static string statusCorrCANCEL {
            get {
                return ResourceManager.GetString("statusCorrCANCEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 補正：　NG.
        /// </summary>
        internal static string statusCorrERROR {
            get {
                return ResourceManager.GetString("statusCorrERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 補正：　NG.
        /// </summary>
        internal static string statusCorrErrOTHER {
            get {
                return ResourceManager.GetString("statusCorrErrOTHER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 補正：　OK.
        /// </summary>
        internal static string statusCorrOK {
            get {
                return ResourceManager.GetString("statusCorrOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 補正：　Processing.
        /// </summary>
        internal static string statusCorrProcessing {
            get {
                return ResourceManager.GetString("statusCorrProcessing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 補正：　TIMEOUT.
        /// </summary>
        internal static string statusCorrTIMEOUT {
            get {
                return ResourceManager.GetString("statusCorrTIMEOUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 測定：　CANCEL.
        /// </summary>
        internal static string statusMeasCANCEL {
            get {
                return ResourceManager.GetString("statusMeasCANCEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 測定：　NG.
        /// </summary>
        internal static string statusMeasERROR {
            get {
                return ResourceManager.GetString("statusMeasERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 測定：　OK.
        /// </summary>
        internal static string statusMeasOK {
            get {
                return ResourceManager.GetString("statusMeasOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 測定：　Processing.
        /// </summary>
        internal static string statusMeasProcessing {
            get {
                return ResourceManager.GetString("statusMeasProcessing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to SA2633.
        /// </summary>
        internal static string strAppModel {
            get {
                return ResourceManager.GetString("strAppModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 測定装置.
        /// </summary>
        internal static string strAppName {
            get {
                return ResourceManager.GetString("strAppName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 開放.
        /// </summary>
        internal static string strOpen {
            get {
                return ResourceManager.GetString("strOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 短絡.
        /// </summary>
        internal static string strShort {
            get {
                return ResourceManager.GetString("strShort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to 測定装置ステータス.
        /// </summary>
        internal static string strStatusCode {
            get {
                return ResourceManager.GetString("strStatusCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to ファイルを保存.
        /// </summary>
        internal static string TitleSaveFileDialog {
            get {
                return ResourceManager.GetString("TitleSaveFileDialog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localized string similar to Sweep 3,2000,4,0.
        /// </summary>
        internal static string txtbox_corr {
            get {
                return ResourceManager.GetString("txtbox_corr", resourceCulture);
            }
        }
    }
}
