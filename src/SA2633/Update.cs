/*
 * Checks a remote server for a newer release and, if the user agrees, downloads and launches its
 * setup program. Execution is the entry point: it probes connectivity, then CheckLatestVersion
 * downloads the version JSON to the temp folder, deserializes it into latest_ver_setup and
 * compares latest_ver with the running ProductVersion. latest_ver_setup is shared state that
 * UpdateSetup and GetSetupFilePath read later, so it must have been filled by a CheckLatestVersion
 * call that returned true. UpdateSetup starts an asynchronous download with a FormProgress window.
 * The progress handler relays the percentage and cancellation, and the completion handler runs the
 * downloaded file and closes FormMain.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CommonTools;

namespace SA2633
{
    /// <summary>
    /// アップデータ関連
    /// </summary>
    class Update
    {
        // アプデ情報Json格納ファイルの取得先
        private const string FileVersionRemote = "version.json";
        // アプデ情報Json格納ファイルの保存先
        private const string FileVersionLocal = "version.json";
        // セットアップファイルの取得元ルートURI
        private const string UriLatestSetupRoot = "https://app.example/appli_pc/SA2633APP/";
        // アプデ情報Json格納ファイルの取得元URI
        private const string UriLatestSetup = "https://app.example/appli_pc/SA2633APP/version.json";

        // ネットワーク接続チェック用URI
        private const string UriCheckInternet = "https://app.example";
        // FormMainオブジェクト
        private FormMain formMain;
        // TEMPフォルダフルパス取得
        private string FolderTemporary = Path.GetTempPath();
        // アップデート情報
        private LatestVersionSetup latest_ver_setup;
        // WebClientオブジェクト
        private WebClient webclient;
        // ダウンロード進捗表示オブジェクト
        private FormProgress progress;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="form_main"></param>
        public Update(FormMain form_main)
        {
            // Kept so the completion handler can close the main form once the setup program has
            // been launched.
            formMain = form_main;
        }

        /// <summary>
        /// With dispmsg false, the no-connection, download-failed and already-latest messages are
        /// suppressed. The prompt offering an available update is shown either way.
        /// </summary>
        public void Execution(bool dispmsg = true)
        {
            if (!CheckInternetConnection())
            {
                if (dispmsg)
                {
                    MessageBox.Show(Properties.Resources.msgUpdateNotConnectedInternet,
                        Properties.Resources.strAppModel,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                return;
            }
            // A false result covers two cases, told apart by latest_ver_setup. Null means the
            // download, read or parse threw, or the JSON deserialized to null. Non-null means the
            // file parsed but latest_ver was empty or not newer, and both of those show the
            // already-latest message.
            if (!CheckLatestVersion())
            {
                // No version data means the version file could not be downloaded or read.
                if (dispmsg && latest_ver_setup == null)
                {
                    MessageBox.Show(Properties.Resources.msgUpdateDownloadFailed,
                        Properties.Resources.strAppModel,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                else if (dispmsg)
                {
                    MessageBox.Show(string.Format(Properties.Resources.msgUpdateLatestVersion, GetVersionString(Application.ProductVersion)),
                        Properties.Resources.strAppModel,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
                return;
            }

            // Button2 (Cancel) is the default, so pressing Enter declines the update. Any result
            // other than OK returns without downloading.
            DialogResult result_dialog_ret = MessageBox.Show(
                string.Format(Properties.Resources.msgUpdateLatestVersionAvailable, GetVersionString(latest_ver_setup.LatestVersion)),
                Properties.Resources.strAppModel,
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2
            );

            if (result_dialog_ret != DialogResult.OK)
            {
                return;
            }

            // UpdateSetup returns as soon as the download has started; the rest of the update
            // happens in the WebClient event handlers.
            UpdateSetup();
        }

        /// <summary>
        /// ネットワーク接続チェック
        /// </summary>
        /// <returns></returns>
        private bool CheckInternetConnection()
        {
            bool connected = false;
            try
            {
                // A single GET to the server root decides connectivity. Setting Proxy to null
                // sends the request directly without the system proxy, and the timeout is 5000 ms.
                // GetResponse throws a WebException for error status codes and network failures,
                // and the catch turns every exception into false. As a result, only a 200 response
                // counts as connected.
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(UriCheckInternet);
                req.Method = "GET";
                req.Proxy = null;
                req.Timeout = 5000;
                using (HttpWebResponse res = (HttpWebResponse)req.GetResponse())
                {
                    if (res.StatusCode == HttpStatusCode.OK)
                    {
                        connected = true;
                    }
                    else
                    {
                        connected = false;
                    }
                }
            }
            catch
            {
                connected = false;
            }
            return connected;

        }

        /// <summary>
        /// 最新バージョン取得
        /// </summary>
        private bool CheckLatestVersion()
        {
            bool new_version_available = false;

            try
            {
                // 一時フォルダ上のファイルパス
                string file_name_latest_ver = Path.Combine(FolderTemporary, FileVersionLocal);

                // The version file is saved under a fixed name in the temp folder, replacing any
                // file already there. The using block disposes the WebClient before the file is
                // read.
                using (webclient = new WebClient())
                {
                    webclient.DownloadFile(UriLatestSetup, file_name_latest_ver);
                }

                string json_data = "";
                using (StreamReader sr = new StreamReader(file_name_latest_ver, System.Text.Encoding.UTF8))
                {
                    json_data = sr.ReadToEnd();
                }

                latest_ver_setup = null;
                // A malformed document throws rather than returning null and ends in the catch
                // below, which clears latest_ver_setup.
                latest_ver_setup = Json2Object<LatestVersionSetup>(json_data);

                // The null-conditional chain writes the first setup name to the console without
                // throwing when setup_list is missing or empty.
                Console.WriteLine(latest_ver_setup?.SetupLists?.FirstOrDefault()?.SetupName);

                // The JSON text is no longer needed once parsed; everything later reads only
                // latest_ver_setup.
                File.Delete(file_name_latest_ver);

                if (latest_ver_setup == null)
                {
                    return false;
                }

                if (string.IsNullOrEmpty(latest_ver_setup.LatestVersion))
                {
                    return false;
                }

                // Only a COMP_VER.OLD result from Tools.CompareVersion, called with the running
                // ProductVersion first and the downloaded latest_ver second, marks an update as
                // available. Every other result leaves the flag false.
                if (Tools.CompareVersion(Application.ProductVersion, latest_ver_setup.LatestVersion) == Tools.COMP_VER.OLD)
                {
                    new_version_available = true;
                }
                else
                {
                    new_version_available = false;
                }
            }
            catch (Exception)
            {
                // Clearing the object here makes Execution show the download-failed message
                // instead of the already-latest one.
                latest_ver_setup = null;
                return false;
            }

            return new_version_available;
        }

        private static T Json2Object<T>(string strJson)
        {
            // The text is re-encoded to UTF-8 bytes for DataContractJsonSerializer, which matches
            // JSON keys to the DataMember names declared on T. Invalid JSON throws, and callers
            // must handle that.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));

            MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(strJson));

            return (T)serializer.ReadObject(ms);
        }

        /// <summary>
        /// バージョンを表す文字列を取得. アセンブリバージョン形式を引数として渡して、バージョンを表す文字列を返す
        /// </summary>
        /// <param name="ver_str"></param>
        /// <returns></returns>
        private string GetVersionString(string ver_str)
        {
            return string.Format("V{0}", GetVersion(ver_str));
        }

        /// <summary>
        /// バージョンを表す文字列を取得. アセンブリバージョン形式を引数として渡して、バージョンを表す文字列を返す
        /// </summary>
        /// <param name="str_assembly_version"></param>
        /// <returns></returns>
        private static string GetVersion(string str_assembly_version)
        {
            // This default is returned for null or empty input and for any part count other than
            // one to four; for example, 1.2.3.4.5 gives 0.00.
            string result = "0.00";

            if (string.IsNullOrEmpty(str_assembly_version))
            {
                return result;
            }

            List<string> version = str_assembly_version.Split('.').ToList();
            if (version == null)
            {
                return result;
            }

            int count = version.Count();

            // The first part is copied as text. Later parts go through int.TryParse, so a
            // non-numeric part counts as 0, and the second part is always padded to two digits.
            switch (count)
            {
                case 1:
                    result = version[0];
                    break;
                // Two parts: 1.5 gives 1.05, and 1.x gives 1.00.
                case 2:
                    int.TryParse(version[1], out int buf);
                    result = version[0] + "." + buf.ToString("00");
                    break;
                // Three parts: the third is appended only when nonzero, so 1.5.0 gives 1.05 and
                // 1.5.3 gives 1.05.3.
                case 3:
                    int.TryParse(version[1], out int buf1);
                    int.TryParse(version[2], out int buf2);
                    result = version[0] + "." + buf1.ToString("00");
                    if (buf2 != 0)
                    {
                        result += "." + buf2.ToString();
                    }
                    break;
                case 4:
                    int.TryParse(version[1], out int buf3);
                    int.TryParse(version[2], out int buf4);
                    int.TryParse(version[3], out int buf5);

                    result = version[0] + "." + buf3.ToString("00");
                    if (buf4 != 0)
                    {
                        result += "." + buf4.ToString();
                        if (buf5 != 0)
                        {
                            result += "." + buf5.ToString();
                        }
                    }
                    else
                    {
                        if (buf5 != 0)
                        {
                            result += ".0." + buf5.ToString();
                        }
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// バージョンを表す文字列を取得. アセンブリバージョン形式を引数として渡して、バージョンを表す文字列を返す
        /// </summary>
        /// <param name="ver_str"></param>
        /// <returns></returns>
        private string GetBrilavelVersionString(string ver_str)
        {
            // Adds the same V prefix as GetVersionString, but over the two-part form from
            // GetBrilavelVersion.
            return string.Format("V{0}", GetBrilavelVersion(ver_str));
        }

        /// <summary>
        /// バージョンを表す文字列を取得. アセンブリバージョン形式を引数として渡して、バージョンを表す文字列を返す
        /// </summary>
        /// <param name="str_assembly_version"></param>
        /// <returns></returns>
        private static string GetBrilavelVersion(string str_assembly_version)
        {
            string result = "0.00";

            if (string.IsNullOrEmpty(str_assembly_version))
            {
                return result;
            }

            List<string> version = str_assembly_version.Split('.').ToList();
            if (version == null)
            {
                return result;
            }

            int count = version.Count();

            if (count < 2)
            {
                return result;
            }

            int.TryParse(version[1], out int int_build_version);

            result = version[0] + "." + int_build_version.ToString("00");

            return result;
        }

        /// <summary>
        /// バージョンを取得
        /// </summary>
        /// <param name="_str_brilavel_ver"></param>
        /// <returns></returns>
        private int GetVersionInterger(string _str_brilavel_ver)
        {
            int version = 0;

            // Conversion happens only when the string contains V, one digit, any one character and
            // two digits, matched case-insensitively. Anything else returns 0.
            if (!Regex.IsMatch(_str_brilavel_ver, @"V\d{1}.\d{2}", RegexOptions.IgnoreCase))
            {
                return version;
            }

            // Removing every V and dot leaves the digits, so V1.05 gives 105. If the remaining
            // text is not an integer, TryParse sets version to 0.
            int.TryParse(_str_brilavel_ver.Replace("V", "").Replace(".", ""), out version);


            return version;
        }

        /// <summary>
        /// セットアップファイルのダウンロード開始
        /// </summary>
        private void UpdateSetup()
        {
            try
            {
                // 一時フォルダ上のファイルパス
                string file_name_latest_setup = GetSetupFilePath();
                // GetSetupFilePath, called just before this, already indexes setup_list[0] and
                // checks its name. A missing or empty list or a rejected name therefore throws
                // before the progress window appears and is reported as a download failure. The
                // download URI is the root URI with the file name appended.
                Uri uri = new Uri(string.Format("{0}{1}", UriLatestSetupRoot, latest_ver_setup.SetupLists[0].SetupName));

                // The progress window is shown modeless, so this method returns while the download
                // runs.
                progress = new FormProgress();
                progress.Label = Properties.Resources.msgUpdateDownloading;
                progress.Show();
                webclient = new WebClient();
                webclient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(setup_download_progress_changed);
                webclient.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(setup_download_completed);
                // DownloadFileAsync returns at once. WebClient raises the progress and completion
                // events through the synchronization context captured at this call, so when it is
                // made on the UI thread the handlers can use the forms directly.
                webclient.DownloadFileAsync(uri, file_name_latest_setup);

            }
            catch (Exception)
            {
                // progress is still null if the exception happened before the window was created.
                progress?.Close();
                MessageBox.Show(
                        Properties.Resources.msgUpdateDownloadFailed,
                        Properties.Resources.strAppModel,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                );
            }
        }

        /// <summary>
        /// 一時フォルダ上のセットアップファイルパスを取得
        /// </summary>
        /// <returns></returns>
        private string GetSetupFilePath()
        {
            string setup_name = latest_ver_setup.SetupLists[0].SetupName;
            // Rejects empty names, . and .., and any name containing a directory part, since
            // Path.GetFileName of such a name differs from the name. For example, sub\setup.exe
            // yields setup.exe and is rejected, so the file always lands directly in the temp
            // folder.
            if (string.IsNullOrEmpty(setup_name) || setup_name == "." || setup_name == ".." ||
                setup_name != Path.GetFileName(setup_name))
            {
                throw new InvalidDataException("Invalid setup file name.");
            }
            // Called both before the download and after it completes. Both calls read the same
            // SetupLists[0], so they return the same path.
            return Path.Combine(FolderTemporary, setup_name);
        }

        /// <summary>
        /// Setup ダウンロードの進捗
        /// </summary>
        private void setup_download_progress_changed(object sender, DownloadProgressChangedEventArgs e)
        {
            if (progress != null)
            {
                // Cancellation is checked only here, so a cancel click takes effect at the next
                // progress event. CancelAsync then raises the completion event with Cancelled set.
                progress.Value = e.ProgressPercentage;
                if (progress.Cancel)
                {
                    webclient.CancelAsync();
                }
            }
        }

        /// <summary>
        /// Setup ダウンロード完了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void setup_download_completed(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // The WebClient is disposed and the progress window closed before the outcome is
            // checked, so every branch below runs with both gone. Closing the window also sets its
            // Cancel flag through its FormClosing handler, which nothing reads after this point.
            webclient.Dispose();
            progress.Close();

            // A user cancel is reported before any error is looked at.
            if (e.Cancelled)
            {
                MessageBox.Show(
                        Properties.Resources.msgUpdateOperationCanceled,
                        Properties.Resources.strAppModel,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information
                );
                return;
            }
            if (e.Error != null)
            {
                MessageBox.Show(
                        Properties.Resources.msgUpdateDownloadFailed,
                        Properties.Resources.strAppModel,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                );
                return;
            }

            try
            {
                // Launches the downloaded setup file from the temp folder, then closes FormMain.
                // Program runs FormMain with Application.Run and the restarting flag stays false,
                // so this ends the application. If starting the file throws, FormMain stays open
                // and the exception message is shown.
                Process.Start(GetSetupFilePath());
                Program.CloseForm(formMain);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                        ex.Message,
                        Properties.Resources.strAppModel,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                );
            }
        }


    }
}
