using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// A generalized exception handler for all DAQmx Plugins.
    /// </summary>
    public abstract class BaseDriverExceptionTranslator : IExceptionTranslator
    {
        #region Reserved DAQmx strings for handling extended exception messeages

        /// <summary>
        /// The extended description is parsed as a JSON object whose "dynamic" member holds an
        /// array of elements, each tagged with a "type".
        /// </summary>
        private const string DynamicPropertyName = "dynamic";
        private const string TypePropertyName = "type";

        /// <summary>
        /// Usage elements carry display text in "key"/"value" and driver encodings in
        /// "rawKey"/"rawValue"; the raw forms are colon-separated, and the part after the first
        /// colon is a number.
        /// </summary>
        private const string UsageKeyKey = "key";
        private const string UsageKeyValue = "value";
        private const string UsageKeyRawKey = "rawKey";
        private const string UsageKeyRawValue = "rawValue";
        #endregion

        /// <summary>
        /// Maps DAQmx "Private Property" Id's to their human readable front panel configuration string.
        /// </summary>
        private static readonly Dictionary<Id, string> PropertyToInstrumentConfigurationString = new Dictionary<Id, string>
        {
            { Id.AIMin, InstrumentFramework.AnalogInput.Resources.Strings.Minimum },
            { Id.AIMax, InstrumentFramework.AnalogInput.Resources.Strings.Maximum },
            { Id.AIStrainGageGageFactor, InstrumentFramework.AnalogInput.Resources.Strings.GageFactor },
            { Id.AIBridgeNomResistance, InstrumentFramework.AnalogInput.Resources.Strings.NominalResistance },
            { Id.AIBridgeShuntCalGainAdjust, InstrumentFramework.AnalogInput.Resources.Strings.GainAdjustmentForCalibration },
            { Id.AIExcitVal, InstrumentFramework.AnalogInput.Resources.Strings.ExcitationValue },
            { Id.AIRTDR0, InstrumentFramework.AnalogInput.Resources.Strings.RtdSensorResistanceR0 },
            { Id.AIRTDA, InstrumentFramework.AnalogInput.Resources.Strings.RtdAConstant },
            { Id.AIRTDB, InstrumentFramework.AnalogInput.Resources.Strings.RtdBConstant },
            { Id.AIRTDC, InstrumentFramework.AnalogInput.Resources.Strings.RtdCConstant },
            { Id.AIExcitSrc, InstrumentFramework.AnalogInput.Resources.Strings.ExcitationSource },
            { Id.AIAccelSensitivity, InstrumentFramework.AnalogInput.Resources.Strings.Sensitivity },
            { Id.AIMicrophoneSensitivity, InstrumentFramework.AnalogInput.Resources.Strings.Sensitivity },
            { Id.AIForceIEPESensorSensitivity, InstrumentFramework.AnalogInput.Resources.Strings.Sensitivity },
            { Id.AIVelocityIEPESensorSensitivity, InstrumentFramework.AnalogInput.Resources.Strings.Sensitivity }
        };

        /// <summary>
        /// Maps DAQmx usage types to the functions that sync them with the instrument information.
        /// </summary>
        private static readonly Dictionary<UsageTypes, UsageTypeDelegate> UsageTypeDelegateDictionary =
            new Dictionary<UsageTypes, UsageTypeDelegate>
            {
                { UsageTypes.ChannelName, ChannelNameUsageType },
                { UsageTypes.AttributeIdentifier, PropertyAttributeIdentifierUsageType },
                { UsageTypes.Property, PropertyAttributeIdentifierUsageType }
            };

        /// <summary>
        /// This delegate allows providing multiple types of extended error descritions to get a human readable extended error description.
        /// </summary>
        private static readonly Dictionary<string, ExtendedErrorDescriptionDelegate> ExtendedErrorTypeDelegateDictionary =
            new Dictionary<string, ExtendedErrorDescriptionDelegate>
            {
                { "usage", ExtractUsageExtendedErrorDescription },
                { "header", ExtractHeaderExtendedErrorDescription },
                { "empty", ExtractEmptyExtendedErrorDescription }
            };

        /// <summary>
        /// This delegate reformats exception messages by replacing internal representations of values like IDs with human readabale descriptions.
        /// </summary>
        /// <param name="jsonElement">The json element before sync.</param>
        /// <param name="instrumentInformation">Represents the system state.</param>
        /// <returns>Returns a human readable description or the original string if the string does not match any of the internal representations.</returns>
        private delegate string ExtendedErrorDescriptionDelegate(JObject jsonElement, IInstrumentInformation instrumentInformation);

        /// <summary>
        /// Pointer to functions that sync exceptions to run-time system state.
        /// </summary>
        /// <param name="key">The key before sync.</param>
        /// <param name="value">The value before sync.</param>
        /// <param name="rawValue">The raw value before sync.</param>
        /// <param name="instrumentInformation">Represents the system state.</param>
        /// <param name="updatedKey">The key after sync.</param>
        /// <param name="updatedValue">The value after sync.</param>
        private delegate void UsageTypeDelegate(JToken key, JToken value, JToken rawValue, IInstrumentInformation instrumentInformation, out JToken updatedKey, out JToken updatedValue);

        /// <summary>
        /// Create a BaseExceptionTranslator
        /// </summary>
        public BaseDriverExceptionTranslator()
        {
            // Assigned here so a derived class can still replace the delegate through the
            // protected setter.
            ErrorDelegate = TranslateDaqException;
        }

        /// <summary>
        /// Gets the translate error delegate used to handle the errors.
        /// </summary>
        public TranslateErrorDelegate ErrorDelegate { get; protected set; }

        /// <summary>
        /// Gets the title of the error.
        /// </summary>
        public virtual string GetTitle(Exception error)
        {
            // An empty title by default; derived translators override this to supply their own.
            return string.Empty;
        }

        /// <summary>
        /// Confirm the error is recognized and translate it using the ErrorDelegate.
        /// </summary>
        public bool CanTranslate(Exception error)
        {
            return error is DaqException;
        }

        /// <summary>
        /// Return the NotificationIdentifier for the exception.
        /// </summary>
        /// <param name="error"></param>
        /// <returns></returns>
        public virtual NotificationIdentifier NotificationIdentifier(Exception error)
        {
            return InstrumentFramework.NotificationIdentifier.ErrorEvent;
        }

        /// <summary>
        /// Translates the DaqException into an error information object.
        /// </summary>
        public virtual IErrorInformation TranslateDaqException(Exception e, string title, IInstrumentInformation instrumentInformation)
        {
            // Any other exception type yields null, matching CanTranslate returning false for it.
            var daqException = e as DaqException;
            if (daqException == null)
            {
                return null;
            }

            var description = daqException.Message;
            string help = string.Empty;

            // Appended on its own line, and only when at least one element produced text.
            var extendedErrorDescription = ExtractExtendedErrorDescription(daqException, instrumentInformation);

            if (extendedErrorDescription != string.Empty)
            {
                description += Environment.NewLine + extendedErrorDescription;
            }

            return new ErrorInformation(title, description, help, daqException.Code);
        }

        /// <summary>
        /// Remove the usage type specified from the DaqException objects extended error description and returns a new exception.
        /// </summary>
        public virtual bool TryRemoveUsageType(Exception exception, int usageTypeToRemove, out Exception newException)
        {
            newException = null;
            var daqException = exception as DaqException;
            if (daqException == null)
            {
                return false;
            }

            // Only the first matching usage element is removed. If there is no "dynamic" member or
            // no element matches, the method returns false and newException stays null.
            var jsonObject = BaseLexicon.ParseJson(daqException.ExtendedErrorDescription);
            if (!jsonObject.TryGetValue(DynamicPropertyName, out JToken json))
            {
                return false;
            }

            JObject usageType = null;
            foreach (JObject jsonElement in json)
            {
                // Elements missing any of the five members are skipped, not treated as an error.
                if (!jsonElement.TryGetValue(TypePropertyName, out JToken jsonType) ||
                    !jsonElement.TryGetValue(UsageKeyKey, out JToken key) ||
                    !jsonElement.TryGetValue(UsageKeyValue, out JToken value) ||
                    !jsonElement.TryGetValue(UsageKeyRawKey, out JToken rawKey) ||
                    !jsonElement.TryGetValue(UsageKeyRawValue, out JToken rawValue))
                {
                    continue;
                }

                var rawUsageValue = rawKey.Value<string>();

                if (string.IsNullOrEmpty(rawUsageValue))
                {
                    continue;
                }

                // A rawKey of "usage:3" splits into ["usage", "3"], so the number at index 1 is
                // compared with usageTypeToRemove; other parts after it are ignored.
                var components = rawUsageValue.Split(':');
                if (components.HasFewerThan(2)
                    || !int.TryParse(components[1], out int usageTypeValue)
                    || usageTypeValue != usageTypeToRemove)
                {
                    continue;
                }

                usageType = jsonElement;
                break;
            }

            if (usageType == null)
            {
                return false;
            }
            // Removing the element from its parent array changes jsonObject itself, so serializing
            // jsonObject afterwards reflects the removal.
            usageType.Remove();

            // Create the updated daqexception with the remove usage object based on the orignal target.
            var updatedDescription = jsonObject.ToString();
            // The original code and message are kept; only the extended description is replaced.
            newException = new DaqException(daqException.Code, exception.Message, updatedDescription);

            return true;
        }

        /// <summary>
        /// Element texts are joined with newlines, and the result is trimmed at the end so no
        /// trailing blank lines remain.
        /// </summary>
        private static string ExtractExtendedErrorDescription(DaqException exception, IInstrumentInformation instrumentInformation)
        {
            var extendedErrorDescription = string.Empty;

            if (!BaseLexicon.ParseJson(exception.ExtendedErrorDescription).TryGetValue(DynamicPropertyName, out JToken json))
            {
                return extendedErrorDescription;
            }

            foreach (JObject jsonElement in json)
            {
                // An element without "type" stops processing, and only the text gathered so far is
                // returned, not an empty string. Unknown types are skipped instead.
                if (!jsonElement.TryGetValue(TypePropertyName, out JToken jsonType))
                {
                    return extendedErrorDescription;
                }

                var extendedErrorType = jsonType.Value<string>();

                if (!ExtendedErrorTypeDelegateDictionary.ContainsKey(extendedErrorType))
                {
                    continue;
                }

                // Each element adds a leading newline, so with two known elements the result is
                // "\nA\nB" before trimming.
                extendedErrorDescription += Environment.NewLine + ExtendedErrorTypeDelegateDictionary[extendedErrorType].Invoke(jsonElement, instrumentInformation);
            }

            return extendedErrorDescription.TrimEnd();
        }

        /// <summary>
        /// Extracts a usage type extended error description and syncs it with instrument information provided.
        /// </summary>
        private static string ExtractUsageExtendedErrorDescription(JObject jsonElement, IInstrumentInformation instrumentInformation)
        {
            // Note that updatedJsonElement is the same object as jsonElement, so the sync rewrites
            // the caller's element in place.
            SyncUsageItemsWithInstrument(jsonElement, instrumentInformation, out JObject updatedJsonElement);

            string value;

            // Array values are joined with single spaces, so ["a","b"] becomes "a b".
            if (updatedJsonElement.GetValue(UsageKeyValue).Type == JTokenType.Array)
            {
                var values = updatedJsonElement.GetValue(UsageKeyValue).Values<string>();
                value = string.Join(" ", values);
            }
            else
            {
                value = updatedJsonElement[UsageKeyValue].ToString();
            }

            return updatedJsonElement[UsageKeyKey] + ": " + value;
        }

        /// <summary>
        /// Gets the header of the error as the extended error description.
        /// </summary>
        private static string ExtractHeaderExtendedErrorDescription(JObject jsonElement, IInstrumentInformation instrumentInformation)
        {
            if (!jsonElement.TryGetValue(UsageKeyValue, out JToken headerText))
            {
                return string.Empty;
            }

            return headerText.Value<string>();
        }

        /// <summary>
        /// Gets an empty string as the extended error description.
        /// </summary>
        private static string ExtractEmptyExtendedErrorDescription(JObject jsonElement, IInstrumentInformation instrumentInformation)
        {
            // Combined with the newline added by the caller, this makes a blank line between
            // sections. If it is the last element, TrimEnd removes it.
            return Environment.NewLine;
        }

        /// <summary>
        /// Syncs the exception state with the instrument information being used.
        /// </summary>
        private static void SyncUsageItemsWithInstrument(JObject jsonElement, IInstrumentInformation instrumentInformation, out JObject updatedJsonElement)
        {
            // If the element is left unchanged, the caller still gets the original object.
            updatedJsonElement = jsonElement;

            if(!jsonElement.TryGetValue(UsageKeyKey, out JToken key)
                || !jsonElement.TryGetValue(UsageKeyValue, out JToken value)
                || !jsonElement.TryGetValue(UsageKeyRawKey, out JToken rawKey)
                || !jsonElement.TryGetValue(UsageKeyRawValue, out JToken rawValue))
            {
                return;
            }

            // The usage type comes from the number after the colon in rawKey. A rawKey without a
            // colon throws IndexOutOfRangeException, and a non-numeric part makes Convert throw.
            UsageTypes usageType = (UsageTypes)Convert.ToInt32(jsonElement[UsageKeyRawKey].ToString().Split(':')[1]);

            if (!UsageTypeDelegateDictionary.ContainsKey(usageType))
            {
                return;
            }

            // Handlers return the key unchanged and replace only the value when a mapping exists.
            UsageTypeDelegateDictionary[usageType].Invoke(key, value, rawValue, instrumentInformation, out JToken updatedKey, out JToken updatedValue);
            updatedJsonElement[UsageKeyKey] = updatedKey;
            updatedJsonElement[UsageKeyValue] = updatedValue;
        }

        /// <summary>
        /// Syncs a DAQmx Channel Name tokens to the instrument information provided.
        /// </summary>
        private static void ChannelNameUsageType(JToken key, JToken value, JToken rawValue, IInstrumentInformation instrumentInformation, out JToken updatedKey, out JToken updatedValue)
        {
            updatedKey = key;
            updatedValue = value;

            // Without a configured alias, the driver's channel name is shown as it is.
            var alias = instrumentInformation.GetChannelAlias(value.ToString());
            if (!string.IsNullOrEmpty(alias))
            {
                updatedValue = alias;
            }
        }

        /// <summary>
        /// Syncs a DAQmx Property/Attribute tokens to the instrument information provided.
        /// </summary>
        private static void PropertyAttributeIdentifierUsageType(JToken key, JToken value, JToken rawValue, IInstrumentInformation instrumentInformation, out JToken updatedKey, out JToken updatedValue)
        {
            updatedKey = key;
            updatedValue = value;

            // rawValue is expected in the "name:number" form, with the number being a DAQmx
            // property Id. Ids not in the map keep their driver text.
            var daqMxId = (Id) Convert.ToInt32(rawValue.ToString().Split(':')[1]);

            if (PropertyToInstrumentConfigurationString.ContainsKey(daqMxId))
            {
                var propName = PropertyToInstrumentConfigurationString[daqMxId];
                if (!string.IsNullOrEmpty(propName))
                {
                    updatedValue = propName;
                }
            }
        }
    }
}
