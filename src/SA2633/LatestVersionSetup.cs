/*
 * Data contract for the update-information JSON that Update downloads. It maps the keys file_ver,
 * latest_ver and setup_list, where setup_list is an array of objects with setup_name and
 * setup_lang. Update reads LatestVersion to decide whether an update exists and the first entry's
 * SetupName as the file to download.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SA2633
{
    /// <summary>
    /// DataContractJsonSerializer fills only members marked DataMember, matched by their Name. A
    /// key missing from the JSON leaves its property null.
    /// </summary>
    [DataContract]
    public class LatestVersionSetup
    {
        [DataMember(Name = "file_ver")]
        public string FileVersion { get; set; }

        [DataMember(Name = "latest_ver")]
        public string LatestVersion { get; set; }

        /// <summary>
        /// セットアップ一覧
        /// </summary>
        [DataMember(Name = "setup_list")]
        public List<SetupList> SetupLists { get; set; }

        /// <summary>
        /// コンストラクタ.
        /// </summary>
        public LatestVersionSetup()
        {
        }

        /// <summary>
        /// セットアップファイル情報
        /// </summary>
        [DataContract]
        public class SetupList
        {
            /// <summary>
            /// セットアップファイル名
            /// </summary>
            [DataMember(Name = "setup_name")]
            public string SetupName { get; set; }

            /// <summary>
            /// 言語
            /// </summary>
            [DataMember(Name = "setup_lang")]
            public string SetupLang { get; set; }
        }

    }
}
