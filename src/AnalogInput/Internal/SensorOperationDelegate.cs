/*
 * Holds the configure and query callbacks for one sensor operation together. The configure
 * callback receives channel, sensor and scale parameters plus update information. The query
 * callback takes a sensor name and returns the three parameter objects through out arguments. Both
 * are set once in the constructor and have only private setters, so no code outside this class can
 * replace them.
 */
using NationalInstruments.InstrumentFramework.AnalogInput;
using NationalInstruments.InstrumentFramework.AnalogInput.Scale;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal
{
    internal sealed class SensorOperationDelegate
    {
        internal delegate void ConfigureSensorDelegate(NationalInstruments.InstrumentFramework.AnalogInput.IChannelParameters channelParameters, ISensorParameters sensorParameters, IScaleParameters scaleParameters, IUpdateInformation updateInformation);
        internal delegate void QuerySensorDelegate(string sensorName, out NationalInstruments.InstrumentFramework.AnalogInput.IChannelParameters channelParameters, out ISensorParameters sensorParameters, out IScaleParameters scaleParameters);

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="configureSensorDelegate">ConfigureSensor delegate.</param>
        /// <param name="querySensorDelegate">QuerySensor delegate.</param>
        internal SensorOperationDelegate(ConfigureSensorDelegate configureSensorDelegate, QuerySensorDelegate querySensorDelegate)
        {
            // There is no null check: a null delegate is stored as given and throws
            // NullReferenceException only when it is invoked.
            this.ConfigureSensor = configureSensorDelegate;
            this.QuerySensor = querySensorDelegate;
        }

        /// <summary>
        /// Gets the ConfigureSensor.
        /// </summary>
        internal ConfigureSensorDelegate ConfigureSensor { get; private set; }

        /// <summary>
        /// Gets the QuerySensor.
        /// </summary>
        internal QuerySensorDelegate QuerySensor { get; private set; }
    }
}
