using Newtonsoft.Json.Linq;
using NationalInstruments.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput;
using AnalogInputDriverOperations = NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal.DriverOperations;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// Instructions for the filter scope controls
    /// </summary>
    internal sealed class FilterScopeInstructions : StringAttribute, IDriverAttribute, IDriverAttributePersistenceStrategy
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FilterScopeInstructions"/> class.
        /// </summary>
        public FilterScopeInstructions()
            : base(AttributeAccessBehavior.AlwaysReadOnly, UpdateBehavior.NotifyIfSucceeded, new HelpSource(), Strings.FilterScopeInstructions)
        {
            // The tag is used as the help identifier so help lookup matches this attribute.
            Label = Strings.FilterScopeInstructionsLabel;
            HelpSource.UpdateIdentifier(Tag);
            // Verification failures on this read-only text do not throw.
            DisableThrowOnFailedVerification();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterScopeInstructions"/> class. This
        /// is used when importing from cfg files to retain the source.
        /// </summary>
        public FilterScopeInstructions(FilterScopeInstructions that)
            : base(that)
        {
            Label = that.Label;
        }

        #region IAttribute Members

        /// <summary>
        /// Gets the grouping the attribute is part of.
        /// </summary>
        public string Grouping
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets the attribute tag.
        /// </summary>
        public string Tag
        {
            get { return "DAQmx.AI.Filter.Scope.Instructions"; }
        }

        /// <summary>
        /// Gets the serialization key used to identify this attribute for exchange.
        /// </summary>
        public string SerializationKey
        {
            get { return Tag; }
        }

        #endregion

        #region IDriverAttribute Members

        /// <inheritdoc />
        public bool ShouldPersistAttribute
        {
            // The text comes from resources, so nothing is written to saved configurations.
            get { return false; }
        }

        /// <inheritdoc />
        public void Configure(IDriverOperations driverOperations, IChannelParameters channelParameters)
        {
            // no-op
        }

        /// <inheritdoc />
        public void Query(IDriverOperations driverOperations, IChannelParameters channelParameters)
        {
            // convert driver ops to AI driver ops
            AnalogInputDriverOperations analogInputDriverOperations = (AnalogInputDriverOperations)driverOperations;
            IAnalogInputDevice reflectionDevice = analogInputDriverOperations.ReflectionFactory.CreateDevice(driverOperations.DeviceManager, channelParameters.Source, null);

            // Shown only when the filter can be enabled but cannot be set per channel, which is
            // the case the instructions address.
            if (reflectionDevice.SupportsFilterEnable && !reflectionDevice.SupportsPerChannelFilterSettings)
            {
                MarkAvailable();
            }
            else
            {
                MarkNotAvailable();
            }
        }

        /// <inheritdoc />
        public override IViewModelAttribute CreateViewModelAttribute(IAttributeUpdateStrategy attributeUpdateStrategy, IGroupViewModelAttribute parent)
        {
            IViewModelAttribute viewModelAttribute = base.CreateViewModelAttribute(attributeUpdateStrategy, parent);

            // The text is shown elsewhere, not as a row in the attribute table.
            viewModelAttribute.ShowInTable = false;

            return viewModelAttribute;
        }

        /// <summary>
        /// Creates a duplicate of this attribute
        /// </summary>
        /// <returns>The new attribute.</returns>
        public IDriverAttribute Duplicate()
        {
            return new FilterScopeInstructions(this);
        }
        #endregion
    }
}
