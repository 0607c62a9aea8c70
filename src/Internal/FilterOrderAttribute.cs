using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput;
using Newtonsoft.Json.Linq;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// Represents the attribute that exposes filter orders available in anti-aliasing filters.
    /// </summary>
    internal sealed class FilterOrderAttribute : EnumCoercibleAttribute<uint>, IDriverAttribute
    {
        #region [Member Attribute]

        /// <summary>
        /// Tag of the attribute.
        /// </summary>
        #endregion [Member Attribute]
        private const string AttributeTag = "DAQmx.AI.Filter.Order";

        #region [Constructor Attribute]

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterOrderAttribute" /> class by copy.
        /// </summary>
        #endregion [Constructor Attribute]
        public FilterOrderAttribute(FilterOrderAttribute that)
            : base(that)
        {
            Label = that.Label;
            // The copy constructor re-registers the help identifier using the tag.
            HelpSource.UpdateIdentifier(AttributeTag);
        }

        #region [Constructor Attribute]

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterOrderAttribute" /> class.
        /// </summary>
        #endregion [Constructor Attribute]
        public FilterOrderAttribute()
            : base(AttributeAccessBehavior.MonitorModeReadOnly, UpdateBehavior.UseDeferredUpdate, new HelpSource(), 0u)
        {
            Label = Strings.FilterOrder;
            HelpSource.UpdateIdentifier(AttributeTag);
            DisableThrowOnFailedVerification();
        }

        #region [Property Attribute]

        /// <summary>
        /// Every instance of an attribute in a session needs a unique value for this property.
        /// </summary>
        #endregion [Property Attribute]
        public string Grouping
        {
            get { return string.Empty; }
        }

        #region [Property Attribute]

        /// <summary>Gets the tag identifying the attribute</summary>
        #endregion [Property Attribute]
        public string Tag
        {
            get { return AttributeTag; }
        }

        #region [Property Attribute]

        /// <summary>
        /// Gets the serialization key of the attribute.
        /// </summary>
        #endregion [Property Attribute]
        public string SerializationKey
        {
            get { return Tag; }
        }

        #region [Property Attribute]

        /// <summary>
        /// Gets or sets the current value as JSON. The setter first makes the deserialized value
        /// the only supported value, so that it is accepted before the supported values are refreshed.
        /// </summary>
        #endregion [Property Attribute]
        protected override JToken CurrentValueAsJson
        {
            get
            {
                return base.CurrentValueAsJson;
            }

            set
            {
                // Assumes the JSON is an object with a "CurrentValue" entry that fits in a uint;
                // any other shape throws here.
                var currentValue = ((JObject)value)["CurrentValue"].Value<uint>();

                var supportedEnumValuePairs = new[]
                {
                    new { value = currentValue, asString = currentValue.ToString() },
                }.ToDictionary(x => x.value, x => x.asString);
                // The saved order is made the only allowed value so it is accepted before
                // CheckState loads the real list of orders.
                UpdateSupportedEnumValuePairsAndValue(supportedEnumValuePairs, currentValue);

                base.CurrentValueAsJson = value;
            }
        }

        #region [Member Attribute]

        /// <summary>
        /// Configures the driver.
        /// </summary>
        /// <param name="driverOperations">A reference to the driver proxy provider.</param>
        /// <param name="channelParameters">The channel parameters applicable to this attribute.</param>
        #endregion [Member Attribute]
        public void Configure(IDriverOperations driverOperations, IChannelParameters channelParameters)
        {
            // Filter order is only available when the filter is on and the current response type
            // has at least one valid order.
            CheckState(driverOperations, channelParameters);

            if (!Available)
            {
                return;
            }

            var driver = (DriverOperations)driverOperations;
            var convertedChannelName = FilterHelpers.GetDriverChannelString(
                channelParameters, 
                driverOperations.DeviceManager, 
                driver.ReflectionFactory);
            // The order is written only while available, so it is never sent for a response type
            // without orders.
            driver.Task.SetAIFilterOrder(convertedChannelName, CurrentValue);
        }

        #region [Member Attribute]

        /// <summary>
        /// Queries the driver for the attribute's value.
        /// </summary>
        /// <param name="driverOperations">A reference to the driver proxy provider.</param>
        /// <param name="channelParameters">The channel parameters applicable to this attribute.</param>
        #endregion [Member Attribute]
        public void Query(IDriverOperations driverOperations, IChannelParameters channelParameters)
        {
            CheckState(driverOperations, channelParameters);

            if (!Available)
            {
                return;
            }

            uint filterOrder;
            var driver = (DriverOperations)driverOperations;
            var convertedChannelName = FilterHelpers.GetDriverChannelString(
                channelParameters, 
                driverOperations.DeviceManager, 
                driver.ReflectionFactory);
            driver.Task.GetAIFilterOrder(convertedChannelName, out filterOrder);
            CurrentValue = filterOrder;

            // Runs again after the read so the supported order list reflects the response type now
            // reported by the driver.
            CheckState(driverOperations, channelParameters);
        }

        #region [Member Attribute]

        /// <summary>
        /// Duplicates the attribute.
        /// </summary>
        /// <returns>The duplicated attribute.</returns>
        #endregion [Member Attribute]
        public IDriverAttribute Duplicate()
        {
            return new FilterOrderAttribute(this);
        }

        #region [Member Attribute]

        /// <summary>
        /// Checks if the attribute is available.
        /// </summary>
        /// <param name="driverOperations">A reference to the driver proxy provider.</param>
        /// <param name="channelParameters">The channel parameters applicable to this attribute.</param>
        #endregion [Member Attribute]
        private void CheckState(IDriverOperations driverOperations, IChannelParameters channelParameters)
        {
            var driver = (DriverOperations)driverOperations;
            var data = driver.ReflectionFactory.CreateDevice(driverOperations.DeviceManager, channelParameters.Source);

            // This relies on FilterEnable being current for the new Source; FilterEnableAttribute
            // updates it as soon as the source changes.
            if (!data.SupportsFilterOrder || !DAQmxUtility.IsFilterEnabled(driverOperations, channelParameters, driver.ReflectionFactory))
            {
                MarkNotAvailable();
                return;
            }

            // Now that we know we support anti-aliasing filters, check if it actually returns a valid order value
            // from its response type.
            List<uint> order;
            if (!FilterHelpers.TryGetValidOrderValues(DAQmxUtility.GetFilterResponseValue(driverOperations, channelParameters, driver.ReflectionFactory), data, out order))
            {
                MarkNotAvailable();
                return;
            }

            MarkAvailable();

            // Update the supported filter orders.
            if (!order.SequenceEqual(SupportedEnumValueInformationPairs.Keys.ToArray()))
            {
                UpdateSupportedValues(
                    order,
                    value => new EnumValueInformation
                    {
                        Enabled = true,
                        ValueAsString = value.ToString(),
                    });
            }
        }
    }
}
