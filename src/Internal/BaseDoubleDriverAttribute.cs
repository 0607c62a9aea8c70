using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// Represents the common base class for double attributes.
    /// </summary>
    internal abstract class BaseDoubleDriverAttribute : DoubleAttribute
    {
        /// <summary>
        /// Gets the name by which the attribute may be located in an
        /// attribute exchange.
        /// </summary>
        public abstract string Tag
        {
            get;
        }

        /// <summary>
        ///  Gets the name by which instances of this attribute will be identified
        /// if they are serialized.
        /// </summary>
        public abstract string SerializationKey
        {
            get;
        }

        /// <summary>
        /// Generic method to get the value of attribute.
        /// </summary>
        /// <param name="driverOperations"> The driver driverOperations class with which to access the device.</param>
        /// <param name="channelName">The name of the channel.</param>
        /// <returns>The value of the attribute.</returns>
        public abstract double GetDriverAttributeValue(IDriverOperations driverOperations, string channelName);

        /// <summary>
        /// Generic method to set the value of attribute.
        /// </summary>
        /// <param name="driverOperations"> The driver driverOperations class with which to access the device.</param>
        /// <param name="channelName">The name of the channel.</param>
        /// <param name="value">The value of the attribute.</param>
        public abstract void SetDriverAttributeValue(IDriverOperations driverOperations, string channelName, double value);

        /// <summary>
        /// Determines if the attribute argument is supported by the device
        /// and updates the attribute information based upon the device driver capabilities.
        /// </summary>
        /// <param name="device">The current driver device.</param>
        public abstract bool IsDriverAttributeSupported(IAnalogInputDevice device);

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseDoubleDriverAttribute"/> class with provided
        /// label, default value, and value formatter.
        /// <param name="label">The label of the attribute.</param>
        /// <param name="defaultValue">The value of the attribute.</param>
        /// <param name="doubleValueFormatter">The value formatter for the double attribute.</param>
        /// </summary>
        public BaseDoubleDriverAttribute(string label, double defaultValue, DoubleValueFormatter doubleValueFormatter)
            : base(AttributeAccessBehavior.MonitorModeReadOnly,
                   UpdateBehavior.ApplyTaskIfRunning,
                   new HelpSource(),
                   double.NegativeInfinity,
                   double.PositiveInfinity,
                   defaultValue,
                   1.0,
                   doubleValueFormatter)
        {
            // Using this constructor also updates the UnitsExpression property
            Label = label;
            // The help identifier comes from the derived Tag, which is called here during base
            // construction, so Tag must not depend on derived fields.
            HelpSource.UpdateIdentifier(Tag);
            // A failed verification does not throw, so values outside the range can be set without
            // an exception.
            DisableThrowOnFailedVerification();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseDoubleDriverAttribute"/> class.
        /// </summary>
        /// <param name="that">The attribute instance from which to copy field values.</param>
        public BaseDoubleDriverAttribute(BaseDoubleDriverAttribute that)
            : base(that)
        {
            Label = that.Label;
            HelpSource.UpdateIdentifier(that.Tag);
        }

        #region IDriverAttribute

        /// <summary>
        /// Gets a string that is the group label for the attribute.
        /// </summary>
        /// <value>String.Empty</value>
        public string Grouping
        {
            get { return string.Empty; }
        }

        #endregion

        /// <summary>
        /// Configures the device using the current value of the attribute.
        /// </summary>
        /// <param name="driverOperations">The driver driverOperations class with which to access the
        /// device.</param>
        /// <param name="channelParameters">The initialized channel parameters.</param>
        public void Configure(IDriverOperations driverOperations, IChannelParameters channelParameters)
        {
            // The state is refreshed before writing, so unsupported devices skip the write.
            CheckState(driverOperations, channelParameters);
            if(!Available)
            {
                return;
            }

            SetDriverAttributeValue(driverOperations, channelParameters.Name, CurrentValue);
        }

        /// <summary>
        /// Queries the device to update the attribute value.
        /// </summary>
        /// <param name="driverOperations">The driver driverOperations class with which to access the
        /// device.</param>
        /// <param name="channelParameters">The initialized channel parameters.</param>
        public void Query(IDriverOperations driverOperations, IChannelParameters channelParameters)
        {
            // The read is skipped for unsupported devices, so CurrentValue keeps its previous
            // value.
            CheckState(driverOperations, channelParameters);
            if(!Available)
            {
                return;
            }

            CurrentValue = GetDriverAttributeValue(driverOperations, channelParameters.Name);
            // Rechecked after reading so the availability reflects the device after the value
            // changes.
            CheckState(driverOperations, channelParameters);
        }

        /// <summary>
        /// Determines if the attribute is supported by the device and marks its availability.
        /// </summary>
        /// <param name="driverOperations">The driver driverOperations class with which to access the
        /// device.</param>
        /// <param name="channelParameters">The initialized channel parameters.</param>
        private void CheckState(IDriverOperations driverOperations, IChannelParameters channelParameters)
        {
            // Requires the analog input driver operations; any other type throws an
            // InvalidCastException.
            var inputOperations = (AnalogInput.Internal.DriverOperations)driverOperations;
            var device = inputOperations.ReflectionFactory.CreateDevice(driverOperations.DeviceManager, channelParameters.Source, null);
            if(!IsDriverAttributeSupported(device))
            {
                MarkNotAvailable();
                return;
            }

            MarkAvailable();
        }
    }
}
