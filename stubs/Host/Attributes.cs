// Stand-in for the measurement host program's driver attributes (NationalInstruments.InstrumentFramework):
// the attribute bases a plug-in derives its channel attributes from, their values, choices and formatters.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.InstrumentFramework
{
    public enum AttributeAccessBehavior
    {
        AlwaysReadOnly,
        AlwaysReadWrite,
        MonitorModeReadOnly
    }

    public enum UpdateBehavior
    {
        ApplyTaskIfRunning,
        NotifyIfSucceeded,
        UseDeferredUpdate
    }

    public interface IAttributeExchange
    {
        void ExchangeValue(IConfigurationLexicon lexicon, JContainer container, string key, bool export);
    }

    public interface IDriverAttribute : IAttributeExchange
    {
        string Tag { get; }

        string Grouping { get; }

        string SerializationKey { get; }

        string Label { get; }

        bool Available { get; }

        IDriverAttribute Duplicate();

        void Configure(IDriverOperations driverOperations, IChannelParameters channelParameters);

        void Query(IDriverOperations driverOperations, IChannelParameters channelParameters);
    }

    public interface IDriverAttributePersistenceStrategy
    {
        bool ShouldPersistAttribute { get; }
    }

    public interface IEnumValueInformation
    {
        bool Enabled { get; set; }

        string ValueAsString { get; }
    }

    public class EnumValueInformation : IEnumValueInformation
    {
        public EnumValueInformation()
        {
        }

        public EnumValueInformation(IEnumValueInformation that)
        {
            Enabled = that.Enabled;
            ValueAsString = that.ValueAsString;
        }

        public bool Enabled { get; set; }

        public string ValueAsString { get; set; }
    }

    public interface IViewModelAttribute
    {
        bool ShowInTable { get; set; }
    }

    public interface IAttributeUpdateStrategy
    {
    }

    public interface IGroupViewModelAttribute
    {
    }

    public enum DoubleFormattingMode
    {
        SignificantDigits,
        ConcisePrecisionDigits
    }

    public enum MetricValueFormat
    {
        Abbreviations,
        FullNames
    }

    /// <summary>
    /// Formats a value with the given number of digits and the name of its unit.
    /// </summary>
    public class DoubleValueFormatter
    {
        private readonly int digits;
        private readonly IUnits units;

        /// <summary>
        /// This stub uses only the digit count and always prints a "G" format with the unit name
        /// appended. It ignores the formatting mode, engineering notation, minimum exponent and
        /// metric format, unlike the host program's formatter, which applies them.
        /// </summary>
        public DoubleValueFormatter(DoubleFormattingMode mode, int digits, bool useEngineeringNotation, IUnits units, int minimumExponent, MetricValueFormat format)
        {
            this.digits = digits;
            this.units = units;
        }

        public string FormatValueWithUnit(double value, ValuePresenterArgs args)
        {
            string number = value.ToString("G" + digits, args?.Culture ?? CultureInfo.CurrentCulture);
            return units == null || units.Units == Units.None ? number : number + " " + units.Units;
        }
    }

    public class IntegerValueFormatter
    {
        public IntegerValueFormatter(IUnits units)
        {
            Units = units;
        }

        public IUnits Units { get; }
    }

    /// <summary>
    /// What every attribute has: a label, whether the device offers it, and its help.
    /// </summary>
    public abstract class AttributeBase
    {
        protected AttributeBase(AttributeAccessBehavior accessBehavior, UpdateBehavior updateBehavior, HelpSource helpSource)
        {
            AccessBehavior = accessBehavior;
            UpdateBehavior = updateBehavior;
            HelpSource = helpSource ?? new HelpSource();
            Available = true;
        }

        protected AttributeBase(AttributeBase that)
        {
            AccessBehavior = that.AccessBehavior;
            UpdateBehavior = that.UpdateBehavior;
            HelpSource = new HelpSource();
            HelpSource.UpdateIdentifier(that.HelpSource.Identifier);
            Available = that.Available;
            ThrowOnFailedVerification = that.ThrowOnFailedVerification;
        }

        public string Label { get; set; }

        public bool Available { get; private set; }

        public HelpSource HelpSource { get; }

        public AttributeAccessBehavior AccessBehavior { get; }

        public UpdateBehavior UpdateBehavior { get; }

        public bool ThrowOnFailedVerification { get; private set; } = true;

        /// <summary>
        /// The value as it is kept in the configuration: {"CurrentValue": value}.
        /// </summary>
        protected abstract JToken CurrentValueAsJson { get; set; }

        public void MarkAvailable()
        {
            Available = true;
        }

        public void MarkNotAvailable()
        {
            Available = false;
        }

        public void DisableThrowOnFailedVerification()
        {
            ThrowOnFailedVerification = false;
        }

        /// <summary>
        /// Writes the value under key on export, reads it back from there on import.
        /// </summary>
        public void ExchangeValue(IConfigurationLexicon lexicon, JContainer container, string key, bool export)
        {
            if (export)
            {
                container[key] = CurrentValueAsJson;
            }
            else if (container[key] != null)
            {
                CurrentValueAsJson = container[key];
            }
        }
    }

    /// <summary>
    /// An attribute holding one value of type T.
    /// </summary>
    public abstract class ValueAttribute<T> : AttributeBase
    {
        protected ValueAttribute(AttributeAccessBehavior accessBehavior, UpdateBehavior updateBehavior, HelpSource helpSource, T defaultValue)
            : base(accessBehavior, updateBehavior, helpSource)
        {
            CurrentValueInternal = defaultValue;
        }

        protected ValueAttribute(ValueAttribute<T> that)
            : base(that)
        {
            CurrentValueInternal = that.CurrentValueInternal;
        }

        public T CurrentValue
        {
            get { return CurrentValueInternal; }
            set { CurrentValueInternal = value; }
        }

        public T CurrentValueInternal { get; protected set; }

        protected override JToken CurrentValueAsJson
        {
            get { return new JObject { { "CurrentValue", JToken.FromObject(CurrentValueInternal) } }; }
            set { CurrentValueInternal = ((JObject)value)["CurrentValue"].ToObject<T>(); }
        }
    }

    public abstract class BooleanAttribute : ValueAttribute<bool>
    {
        protected BooleanAttribute(AttributeAccessBehavior accessBehavior, UpdateBehavior updateBehavior, HelpSource helpSource, bool defaultValue, string trueText, string falseText)
            : base(accessBehavior, updateBehavior, helpSource, defaultValue)
        {
            TrueText = trueText;
            FalseText = falseText;
        }

        protected BooleanAttribute(BooleanAttribute that)
            : base(that)
        {
            TrueText = that.TrueText;
            FalseText = that.FalseText;
        }

        public string TrueText { get; }

        public string FalseText { get; }
    }

    public abstract class DoubleAttribute : ValueAttribute<double>
    {
        protected DoubleAttribute(AttributeAccessBehavior accessBehavior, UpdateBehavior updateBehavior, HelpSource helpSource, double minimum, double maximum, double defaultValue, double increment, DoubleValueFormatter formatter)
            : base(accessBehavior, updateBehavior, helpSource, defaultValue)
        {
            Minimum = minimum;
            Maximum = maximum;
            Formatter = formatter;
        }

        protected DoubleAttribute(DoubleAttribute that)
            : base(that)
        {
            Minimum = that.Minimum;
            Maximum = that.Maximum;
            Formatter = that.Formatter;
        }

        public double Minimum { get; }

        public double Maximum { get; }

        public DoubleValueFormatter Formatter { get; }
    }

    public abstract class IntegerAttribute : ValueAttribute<long>
    {
        protected IntegerAttribute(AttributeAccessBehavior accessBehavior, UpdateBehavior updateBehavior, HelpSource helpSource, int minimum, int maximum, int defaultValue, int increment, IntegerValueFormatter formatter)
            : base(accessBehavior, updateBehavior, helpSource, defaultValue)
        {
            Minimum = minimum;
            Maximum = maximum;
            Units = formatter?.Units?.Units ?? Units.None;
        }

        protected IntegerAttribute(IntegerAttribute that)
            : base(that)
        {
            Minimum = that.Minimum;
            Maximum = that.Maximum;
            Units = that.Units;
        }

        public long Minimum { get; private set; }

        public long Maximum { get; private set; }

        public Units Units { get; private set; }

        public void UpdateRangeAndValue(long value, long minimum, long maximum, Units units)
        {
            Minimum = minimum;
            Maximum = maximum;
            Units = units;
            CurrentValue = value;
        }
    }

    public abstract class StringAttribute : ValueAttribute<string>
    {
        protected StringAttribute(AttributeAccessBehavior accessBehavior, UpdateBehavior updateBehavior, HelpSource helpSource, string value)
            : base(accessBehavior, updateBehavior, helpSource, value)
        {
        }

        protected StringAttribute(StringAttribute that)
            : base(that)
        {
        }

        public virtual IViewModelAttribute CreateViewModelAttribute(IAttributeUpdateStrategy attributeUpdateStrategy, IGroupViewModelAttribute parent)
        {
            return new ViewModelAttribute();
        }

        private sealed class ViewModelAttribute : IViewModelAttribute
        {
            public bool ShowInTable { get; set; } = true;
        }
    }

    /// <summary>
    /// An attribute whose value is one of a set of choices, each with its label and enabled state.
    /// </summary>
    public abstract class EnumAttribute<TEnum> : ValueAttribute<TEnum>
    {
        protected EnumAttribute(AttributeAccessBehavior accessBehavior, UpdateBehavior updateBehavior, HelpSource helpSource, IDictionary<TEnum, IEnumValueInformation> choices, TEnum defaultValue)
            : base(accessBehavior, updateBehavior, helpSource, defaultValue)
        {
            SupportedEnumValueInformationPairs = new Dictionary<TEnum, IEnumValueInformation>(choices);
        }

        protected EnumAttribute(EnumAttribute<TEnum> that)
            : base(that)
        {
            SupportedEnumValueInformationPairs = that.SupportedEnumValueInformationPairs.ToDictionary(p => p.Key, p => (IEnumValueInformation)new EnumValueInformation(p.Value));
        }

        public IDictionary<TEnum, IEnumValueInformation> SupportedEnumValueInformationPairs { get; private set; }

        public void UpdateSupportedEnumValueInformationPairs(IDictionary<TEnum, IEnumValueInformation> pairs)
        {
            SupportedEnumValueInformationPairs = new Dictionary<TEnum, IEnumValueInformation>(pairs);
        }

        public void UpdateSupportedEnumValueInformationPairsAndValue(IDictionary<TEnum, IEnumValueInformation> pairs, TEnum value)
        {
            UpdateSupportedEnumValueInformationPairs(pairs);
            CurrentValue = value;
        }
    }

    /// <summary>
    /// An attribute whose value is one of a list of values that the device decides.
    /// </summary>
    public abstract class EnumCoercibleAttribute<T> : ValueAttribute<T>
    {
        protected EnumCoercibleAttribute(AttributeAccessBehavior accessBehavior, UpdateBehavior updateBehavior, HelpSource helpSource, T defaultValue)
            : base(accessBehavior, updateBehavior, helpSource, defaultValue)
        {
        }

        protected EnumCoercibleAttribute(EnumCoercibleAttribute<T> that)
            : base(that)
        {
            SupportedEnumValueInformationPairs = that.SupportedEnumValueInformationPairs.ToDictionary(p => p.Key, p => (IEnumValueInformation)new EnumValueInformation(p.Value));
        }

        public IDictionary<T, IEnumValueInformation> SupportedEnumValueInformationPairs { get; private set; } = new Dictionary<T, IEnumValueInformation>();

        public void UpdateSupportedEnumValuePairsAndValue(Dictionary<T, string> pairs, T value)
        {
            SupportedEnumValueInformationPairs = pairs.ToDictionary(p => p.Key, p => (IEnumValueInformation)new EnumValueInformation { Enabled = true, ValueAsString = p.Value });
            CurrentValue = value;
        }

        /// <summary>
        /// Replaces the choices; a current value that is no longer among them is coerced to the nearest one.
        /// </summary>
        public void UpdateSupportedValues(IEnumerable<T> values, Func<T, EnumValueInformation> information)
        {
            SupportedEnumValueInformationPairs = values.ToDictionary(v => v, v => (IEnumValueInformation)information(v));
            if (SupportedEnumValueInformationPairs.Count > 0 && !SupportedEnumValueInformationPairs.ContainsKey(CurrentValue))
            {
                double current = Convert.ToDouble(CurrentValue, CultureInfo.InvariantCulture);
                CurrentValue = SupportedEnumValueInformationPairs.Keys.OrderBy(v => Math.Abs(Convert.ToDouble(v, CultureInfo.InvariantCulture) - current)).First();
            }
        }
    }
}

namespace NationalInstruments.Controls.Primitives
{
    public class ValuePresenterArgs
    {
        public ValuePresenterArgs(object context, System.Globalization.CultureInfo culture)
        {
            Culture = culture;
        }

        public System.Globalization.CultureInfo Culture { get; }
    }
}
