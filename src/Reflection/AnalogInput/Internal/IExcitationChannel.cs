using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.AnalogInput;


namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal
{
	/// <summary>
	/// Reflection channel that can have excitation sources.
	/// </summary>
	internal interface IExcitationChannel
	{
		/// <summary>
		/// Gets the supported excitation sources.
		/// </summary>
		IEnumerable<ExcitationSource> SupportedExcitationSources { get; }

		/// <summary>
		/// Gets the supported excitation values.
		/// </summary>
		IEnumerable<double> SupportedExcitationValues { get; }
	}
}
