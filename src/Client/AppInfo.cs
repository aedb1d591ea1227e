/*
 * Holds an application's client settings: identity, auto-login credentials, server endpoints and
 * offered languages. The constructor sets the fixed fields, while the base class's Get and Set
 * hold the changeable ones. The serialized code list is turned into a code-to-native-name
 * dictionary, and a wrapping index selects the current server.
 */
using Talletro.Shared;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace Talletro.Client
{
    public class AppInfo : JsonSerializeObject<AppInfo>
    {
        private List<string>? _CultureCodeList;
        private int _CurrentServerIndex;

        [JsonConstructor]
        public AppInfo(string appID, string name, IEnumerable<ServerInfo> serverInfoList, string autoLoginUserName, string autoLoginPassword)
        {
            AppId = appID;
            Name = name;
            // The input is copied into a new collection, so later changes to the caller's sequence
            // do not show here; a null sequence throws.
            ServerInfoList = new ReadOnlyObservableCollection<ServerInfo>(new ObservableCollection<ServerInfo>(serverInfoList));
            AutoLoginUserName = autoLoginUserName;
            AutoLoginPassword = autoLoginPassword;
        }

        public string AppId { get; private set; }

        public string Name { get; private set; }

        public string AutoLoginUserName { get; private set; }

        public string AutoLoginPassword { get;private set; }

        [JsonIgnore]
        public int Version
        {
            get => Get<int>();
            set => Set(value);
        }

        [JsonIgnore]
        public DateTime? AppUpdateDateTime
        {
            get => Get<DateTime?>();
            set => Set(value);
        }

        public string DefaultCultureCode
        {
            // The factory given to Get builds the current UI culture's two-letter code in upper
            // case, for example EN.
            get => Get(() => Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToUpper());
            set => Set(value);
        }

        /// <summary>
        /// Newtonsoft reads and writes the raw list as CultureCodes through this private member;
        /// assigning a different list rebuilds the dictionary.
        /// </summary>
        [JsonProperty("CultureCodes")]
        private List<string>? _CultureCodes { get => _CultureCodeList; set { if (_CultureCodeList != value) { _CultureCodeList = value; CultureCodes = CreateCultureCodeDictionary(); } } }

        [JsonIgnore]
        public ReadOnlyDictionary<string, string> CultureCodes
        {
            get => Get(() => CreateCultureCodeDictionary());
            set => Set(value);
        }

        private ReadOnlyDictionary<string, string> CreateCultureCodeDictionary()
        {
            var dictionary = new Dictionary<string, string>();
            var codes = _CultureCodeList ?? new List<string>();
            // Inserts the upper-cased default at the front unless the list holds it both as given
            // and upper-cased; codes is the deserialized list when one exists, so the insert lands
            // there. Default EN with [ko, en] gives [EN, ko, en].
            if (!codes.Contains(DefaultCultureCode) || !codes.Contains(DefaultCultureCode.ToUpper()))
            {
                codes.Insert(0, DefaultCultureCode.ToUpper());
            }
            var cultures = CultureInfo.GetCultures(CultureTypes.NeutralCultures);
            foreach (var code in codes)
            {
                // Codes match neutral cultures case-insensitively; unmatched codes are dropped and
                // repeats share one upper-cased key, so [EN, ko, en] yields EN and KO.
                var culture = cultures.Where(c => c.TwoLetterISOLanguageName.ToUpper() == code.ToUpper()).FirstOrDefault();
                if (culture != null)
                {
                    dictionary[culture.TwoLetterISOLanguageName.ToUpper()] = culture.NativeName;
                }
            }
            return new ReadOnlyDictionary<string, string>(dictionary);
        }

        public ReadOnlyObservableCollection<ServerInfo> ServerInfoList { get; }

        [JsonIgnore]
        public int CurrentServerIndex
        {
            get => _CurrentServerIndex;
            set
            {
                if (_CurrentServerIndex != value)
                {
                    if (ServerInfoList == null || ServerInfoList.Count == 0)
                    {
                        _CurrentServerIndex = 0;
                        return;
                    }
                    else
                    {
                        // An empty list keeps the index at 0, negatives clamp to 0, and larger
                        // values wrap: with three servers, 4 becomes 1.
                        if (value < 0)
                        {
                            value = 0;
                        }
                        else
                        {
                            value = value % ServerInfoList.Count;
                        }
                    }
                    _CurrentServerIndex = value;
                }
            }
        }

        /// <summary>
        /// Reads the stored index directly, so an empty server list makes the indexer throw.
        /// </summary>
        [JsonIgnore]
        public ServerInfo CurrentServerInfo => ServerInfoList[_CurrentServerIndex];
    }
}
