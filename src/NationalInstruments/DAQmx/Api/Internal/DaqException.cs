/*
 * Turns a DAQmx status code into nothing, a logged warning or a thrown DaqException. ThrowOnError
 * checks the sign of the code, picks a DAQmx language from the UI culture and fetches the
 * localized description from DaqSystem. For errors it also fetches the localized and raw-language
 * extended descriptions and merges the raw usage keys and values into the localized JSON before
 * throwing. The DaqSystem lookups get NullLogger, so they log no warnings of their own.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using NationalInstruments.InstrumentFramework;
using Newtonsoft.Json.Linq;

namespace NationalInstruments.DAQmx.Api.Internal
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Exceptions should never be primary classes, we cut this code in half by moving this to our own assembly")]
    [Serializable]
    [SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors")]
    internal sealed class DaqException : InvalidOperationException, ISerializable
    {
        #region Instance Infrastructure

        /// <summary>
        /// Leaves ExtendedErrorDescription null and Message at the base default; ThrowOnError uses
        /// the three-argument constructor instead.
        /// </summary>
        public DaqException(int code)
        {
            Code = code;
        }

        /// <summary>
        /// debugMessage becomes the exception Message, while the extended text is kept separately
        /// in ExtendedErrorDescription.
        /// </summary>
        public DaqException(int code, string debugMessage, string extendedErrorString)
            : base(debugMessage)
        {
            Code = code;
            ExtendedErrorDescription = extendedErrorString;
        }

        #endregion

        #region Public Properties
        public int Code { get; private set; }
        public string ExtendedErrorDescription { get; private set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Handed to every DaqSystem lookup here so warnings raised while building a message never
        /// reach the caller's logger.
        /// </summary>
        public static readonly ILogger NullLogger = new NullLogger();

        /// <summary>
        /// Zero returns at once, a negative code throws and a positive code is only logged. For
        /// example, -1 throws a DaqException carrying both descriptions, 1 calls logger.Warn(1,
        /// description), and 0 does nothing; logger is used only in the warning case.
        /// </summary>
        public static void ThrowOnError(int code, ILogger logger)
        {
            if (!IsError(code) && !IsWarning(code))
            {
                return;
            }

            var daqLanguage = GetDaqLanguage();

            var description = GetDescription(code, daqLanguage);


            if (IsError(code))
            {
                // Both this localized extended text and the raw-language copy fetched next are
                // read through InternalGetLastErrorDescription; the raw copy supplies the
                // untranslated keys and values that AddRawKeys merges in.
                var extendedErrorString = GetExtendedDescription(code, daqLanguage);

                // get english extended error information

                string englishExtendedErrorString;
                DaqSystem.InternalGetLastErrorDescription(ADE.LabVIEW, Language.Raw, out englishExtendedErrorString, NullLogger);

                extendedErrorString = AddRawKeys(extendedErrorString, englishExtendedErrorString);

                throw new DaqException(code, description, extendedErrorString);
            }

            if (IsWarning(code))
            {
                logger.Warn(code, description);
            }
        }

        public static bool IsError(int code)
        {
            return code < 0;
        }

        public static bool IsWarning(int code)
        {
            return code > 0;
        }
        #endregion

        #region Implementation

        /// <summary>
        /// Maps Windows three-letter UI language names to DAQmx message languages; any other name
        /// falls back in GetDaqLanguage.
        /// </summary>
        private static readonly IDictionary<string, Language> WindowsLanguageToDAQLanguage = new Dictionary<string, Language>
        {
            {"ENU", Language.Eng},
            {"CHS", Language.Chs},
            {"DEU", Language.Deu},
            {"FRA", Language.Fra},
            {"JPN", Language.Jpn},
            {"KOR", Language.Kor},
        };

        private static string GetDescription(int code, Language daqLanguage)
        {
            string message;
            DaqSystem.InternalGetLocalizedErrorString(daqLanguage, code, out message, NullLogger);
            return message;
        }

        private static string GetExtendedDescription(int code, Language daqLanguage)
        {
            string message;
            DaqSystem.InternalGetLastErrorDescription(ADE.LabVIEW, daqLanguage, out message, NullLogger);
            return message;
        }

        private static Language GetDaqLanguage()
        {
            // A process-wide default UI culture, when set, takes precedence over the current
            // thread's UI culture.
            var windowsLanguage =
                (CultureInfo.DefaultThreadCurrentUICulture ?? CultureInfo.CurrentUICulture).ThreeLetterWindowsLanguageName;

            // A culture missing from the table falls back to the first key the dictionary
            // enumerates, so the lookup below finds an entry.
            if (!WindowsLanguageToDAQLanguage.ContainsKey(windowsLanguage))
            {
                windowsLanguage = WindowsLanguageToDAQLanguage.Keys.FirstOrDefault();

            }

            return WindowsLanguageToDAQLanguage[windowsLanguage];
        }

        /// <summary>
        /// For each action of type "usage", inserts rawKey before key and rawValue before value,
        /// copying them from the action at the same index in the raw-language JSON, then
        /// re-serializes. If either document lacks a "dynamic" entry, the localized string is
        /// returned unchanged.
        /// </summary>
        private static string AddRawKeys(string extendedErrorString, string englishExtendedErrorString)
        {
            var extendedErrorInformation = String.Empty;
            // lets parse the extended error string into JSON
            var json = BaseLexicon.ParseJson(extendedErrorString);

            JToken dynamicToken;

            // check if we have actions for this error, move on if we have none
            if (!json.TryGetValue("dynamic", out dynamicToken))
            {
                return extendedErrorString;
            }

            JToken rawDynamicToken;

            // lets parse the english failure definition
            var englishJson = BaseLexicon.ParseJson(englishExtendedErrorString);

            // check if we have actions for this error
            if (!englishJson.TryGetValue("dynamic", out rawDynamicToken))
            {
                return  extendedErrorString;
            }

            // get the array of actions for our normal translated failures and our english adn translated ones
            var dynamicArray = dynamicToken as JArray;
            var rawDynamicArray = rawDynamicToken as JArray;

            for (var i = 0; i < dynamicArray.Count; i++)
            {
                // lets just process substitutions
                var type = dynamicArray[i]["type"];
                if (type == null)
                {
                    // if we have one action that does not have a type we don't care to read other actions
                    return extendedErrorInformation;
                }

                // The raw array is indexed in step with the localized one, so both must list the
                // same actions in the same order.
                if (type.Value<string>().Equals("usage"))
                {
                    var jobject = dynamicArray[i] as JObject;
                    // add the key sstring
                    jobject.Property("key").AddBeforeSelf(
                        new JProperty("rawKey",
                            rawDynamicArray[i]["key"]));

                    // add the value string
                    jobject.Property("value").AddBeforeSelf(
                        new JProperty("rawValue",
                            rawDynamicArray[i]["value"]));
                    dynamicArray[i] = jobject;
                }
            }
            json["dynamic"] = dynamicArray;
            // The re-serialized JSON becomes the exception's ExtendedErrorDescription.
            return json.ToString();
        }

        #endregion
    }
}
