using System;
using System.Collections.Generic;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using RootResources = NationalInstruments.InstrumentFramework.Resources;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal
{
	/// <inheritdoc/>
    public sealed class DriverExceptionTranslator : BaseDriverExceptionTranslator
	{
        /// <summary>
        /// Driver codes whose message is replaced outright with a localized string; a code listed
        /// here is never retried with usage types removed.
        /// </summary>
        private static readonly IDictionary<int, string> ErrorOverrides = new Dictionary<int, string>
        {
            { -200488, RootResources.Strings.Error_200488 },
        };

        // When these errors are returned, we'll remove the mentioned usage types and try again. -200409 is for when
        // scale name is set but not created.
        private static readonly IDictionary<int, UsageTypes> AdjustedErrors =
            new Dictionary<int, UsageTypes>
            {
               { -200409, UsageTypes.ScaleName },
            };

        /// <inheritdoc/>
		public override IErrorInformation TranslateDaqException(Exception e, string title, IInstrumentInformation instrumentInformation)
        {
            DaqException daqException = e as DaqException;
            if (daqException == null)
                return base.TranslateDaqException(e, title, instrumentInformation);

            //If this is one of pre-defined error codes that have an override error messages, an
            //error information carrying the designated message is returned.
            string helpLink = string.Empty;
            string text;
            // An override wins before any retry, so a code in both tables only gets the override
            // text.
            if (!ErrorOverrides.TryGetValue(daqException.Code, out text))
            {
                UsageTypes usageTypesToRemove;
                Exception newException;

                // A retry happens only when the code is listed and the removal succeeds; the
                // rebuilt exception is then translated in place of the original.
                if (AdjustedErrors.TryGetValue(daqException.Code, out usageTypesToRemove) &&
                    TryRemoveUsageType(daqException, (int)usageTypesToRemove, out newException))
                {
                    return base.TranslateDaqException(newException, title, instrumentInformation);
                }

                //In keeping with convention, grab the base implementation for situations when no match is found
                return base.TranslateDaqException(e, title, instrumentInformation);
            }

            // The help link stays empty for overridden messages, and the original driver code is
            // kept for reporting.
            return new ErrorInformation(title, text, helpLink, daqException.Code);
        }
	}
}
