using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
	/// <summary>
	/// Field order is the memory layout used in native calls; the 128-bit time is split into an
	/// unsigned low half and a signed high half.
	/// </summary>
	internal struct CVITime
	{
		public UInt64 lsb;
		public Int64 msb;
	}

	internal struct CtrTime
	{
		public double HighTime;
		public double LowTime;
	}

	internal struct CtrTick
	{
		public double HighTick;
		public double LowTick;
	}

	internal struct CtrFreq
	{
		public double Freq;
		public double DutyCycle;
	}

	internal struct AOPowerUpState
	{
		public double State;
		public int ChannelType;
	}

	/// <summary>
	/// The timing of one channel's block of samples: t0 is the time of the first sample in ticks.
	/// </summary>
	internal struct Waveform
	{
		public long t0;
	}

	internal struct AOExpirState
	{
		public double ExpirState;
		public int OutputType;
	}

}
