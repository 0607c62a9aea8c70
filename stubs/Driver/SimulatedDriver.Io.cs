// Stand-in for the DAQ driver (native library) and its devices: a simulated driver over the devices in stubs/SimulatedDevices.json.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace NationalInstruments.DAQmx.Simulated
{
    /// <summary>
    /// The simulated driver: reads, writes, saving tasks, scales and device queries.
    /// </summary>
    public static partial class SimulatedDriver
    {
        /// <summary>
        /// Reads a sine wave per AI channel, grouped by channel; -1 reads all available. t0 is the time
        /// stamp of the first sample read: on a sample clock the start plus the samples before it, else now.
        /// </summary>
        public static int ReadAnalog(nuint handle, int samplesPerChannel, double[] data, out int samplesPerChannelRead, out long t0Ticks)
        {
            t0Ticks = DateTime.Now.Ticks;
            long first = -1;
            int status = Read(handle, "AI", samplesPerChannel, data?.Length ?? 0, out samplesPerChannelRead, (ch, i, n) =>
            {
                first = first < 0 ? n : first;
                double min = ChannelDouble(ch, "AIMin"), max = ChannelDouble(ch, "AIMax");
                // Unlike the NI-DAQmx driver, which returns measured samples, every AI value here
                // is synthetic. It is a sine centred on the middle of AIMin..AIMax, with an
                // amplitude of a quarter of that span, and it repeats every 50 running sample
                // indexes. For example, -10..10 gives a sine of amplitude 5 around 0.
                data[i] = ((min + max) / 2) + (0.5 * (max - min) / 2 * Math.Sin(2 * Math.PI * n / 50));
            });
            lock (Sync)
            {
                if (status == DriverStatus.Success && first >= 0 && IsSampleClock(Tasks[handle]) && TryGetTaskValue(Tasks[handle], "SampClkRate", out object rate))
                {
                    t0Ticks = Tasks[handle].StartTicks + (long)(first * TimeSpan.TicksPerSecond / Convert.ToDouble(rate, CultureInfo.InvariantCulture));
                }
            }

            return status;
        }

        /// <summary>Writes AO data grouped by channel; values must lie within AOMin..AOMax.</summary>
        public static int WriteAnalog(nuint handle, int samplesPerChannel, bool autoStart, double[] data, out int samplesPerChannelWritten)
        {
            samplesPerChannelWritten = 0;
            lock (Sync)
            {
                int status = Begin(handle, "AO", samplesPerChannel, data?.Length ?? 0, false, false, out SimTask task, out List<Channel> channels, out int sampleCount);
                if (status != DriverStatus.Success)
                {
                    return status;
                }

                foreach (Channel ch in channels)
                {
                    double min = ChannelDouble(ch, "AOMin"), max = ChannelDouble(ch, "AOMax");
                    if (data.Skip(channels.IndexOf(ch) * sampleCount).Take(sampleCount).Any(v => double.IsNaN(v) || v < min || v > max))
                    {
                        return Fail(DriverStatus.InvalidPropertyValue, channel: ch.Name);
                    }
                }

                if (autoStart)
                {
                    Start(task);
                }

                // Nothing is generated on an output. The block is only stored per physical channel
                // so that LastAnalogOutput can return a copy of it.
                channels.ForEach(ch => AnalogOutputs[ch.Physical] = data.Skip(channels.IndexOf(ch) * sampleCount).Take(sampleCount).ToArray());
                task.SamplesWritten = sampleCount;
                samplesPerChannelWritten = sampleCount;
                return DriverStatus.Success;
            }
        }

        /// <summary>The last block written to an AO physical channel ("Dev1/ao0"), or null.</summary>
        public static double[] LastAnalogOutput(string physicalChannel)
        {
            lock (Sync)
            {
                return AnalogOutputs.TryGetValue((physicalChannel ?? string.Empty).Trim().TrimStart('/'), out double[] block) ? (double[])block.Clone() : null;
            }
        }

        /// <summary>Reads the last written state of each DI line (one byte per line per sample); undriven lines read 0 with a warning.</summary>
        public static int ReadDigitalLines(nuint handle, int samplesPerChannel, byte[] data, out int samplesPerChannelRead)
        {
            bool undriven = false;
            int status = Read(handle, "DI", samplesPerChannel, data?.Length ?? 0, out samplesPerChannelRead, (ch, i, n) =>
            {
                undriven |= !LineStates.TryGetValue(ch.Physical, out bool high);
                // A real DAQmx digital read samples the physical line levels. Here each DI line
                // reads back the last state a DO write left for that physical channel, so a line
                // counts as driven only after such a write.
                data[i] = high ? (byte)1 : (byte)0;
            });
            return status == DriverStatus.Success && undriven ? DriverStatus.UndrivenLineReadLow : status;
        }

        /// <summary>Writes DO lines (non-zero byte = high); the last sample per line is kept as the line state.</summary>
        public static int WriteDigitalLines(nuint handle, int samplesPerChannel, bool autoStart, byte[] data, out int samplesPerChannelWritten)
        {
            samplesPerChannelWritten = 0;
            lock (Sync)
            {
                int status = Begin(handle, "DO", samplesPerChannel, data?.Length ?? 0, false, autoStart, out SimTask task, out List<Channel> channels, out int sampleCount);
                if (status != DriverStatus.Success)
                {
                    return status;
                }

                for (int i = 0; i < channels.Count && sampleCount > 0; i++)
                {
                    LineStates[channels[i].Physical] = data[(i * sampleCount) + sampleCount - 1] != 0;
                }

                samplesPerChannelWritten = sampleCount;
                return DriverStatus.Success;
            }
        }

        /// <summary>Reads CI values: CIMin + (CIMax - CIMin) * ((n % 10) + 1) / 11; a duty-cycle channel (its range is the signal's frequency) reads 0.5.</summary>
        public static int ReadCounter(nuint handle, int samplesPerChannel, double[] data, out int samplesPerChannelRead)
        {
            return Read(handle, "CI", samplesPerChannel, data?.Length ?? 0, out samplesPerChannelRead, (ch, i, n) =>
            {
                double min = ChannelDouble(ch, "CIMin"), max = ChannelDouble(ch, "CIMax");
                bool dutyCycle = ch.Props.TryGetValue("CIMeasType", out object type) && Ci.Equals(Convert.ToString(type, CultureInfo.InvariantCulture), "DutyCycle");
                // Counter readings are synthetic rather than measured. With the defaults CIMin 0
                // and CIMax 1000, n = 0 gives 1000/11 ≈ 90.9 and n = 9 gives ≈ 909.1, and the
                // cycle repeats every 10 samples.
                data[i] = dutyCycle ? 0.5 : min + ((max - min) * ((n % 10) + 1) / 11.0);
            });
        }

        /// <summary>Reads CI pulse frequency (middle of CIMin..CIMax) and duty cycle (0.5).</summary>
        public static int ReadCounterFrequency(nuint handle, int samplesPerChannel, double[] frequency, double[] dutyCycle, out int samplesPerChannelRead)
        {
            int length = Math.Min(frequency?.Length ?? 0, dutyCycle?.Length ?? 0);
            return Read(handle, "CI", samplesPerChannel, length, out samplesPerChannelRead, (ch, i, n) =>
            {
                // The frequency is fixed at the middle of CIMin..CIMax and the duty cycle at 0.5,
                // whatever the input signal.
                frequency[i] = (ChannelDouble(ch, "CIMin") + ChannelDouble(ch, "CIMax")) / 2;
                dutyCycle[i] = 0.5;
            });
        }

        /// <summary>Saves the task as JSON: name, channels with their properties (ids as keys when known), set timing properties.</summary>
        public static int SaveTask(nuint handle, out string json)
        {
            json = null;
            lock (Sync)
            {
                if (!Tasks.TryGetValue(handle, out SimTask task))
                {
                    return Fail(DriverStatus.InvalidTaskHandle);
                }

                var channels = new JArray();
                foreach (Channel ch in task.Channels)
                {
                    var item = new JObject { { "name", ch.Name }, { "physicalChannel", ch.Physical }, { "type", ch.Kind } };
                    foreach (KeyValuePair<string, object> p in ch.Props)
                    {
                        item[SaveKey(p.Key)] = ToJson(p.Value);
                    }

                    foreach (string name in Defaults.Keys.Where(n => !ch.Props.ContainsKey(n) && PropertyIds.TryGetId(n, out int unused)))
                    {
                        if (TryGetChannelDefault(ch, name, out object value))
                        {
                            item[SaveKey(name)] = ToJson(value);
                        }
                    }

                    channels.Add(item);
                }

                var timing = new JObject();
                foreach (KeyValuePair<string, object> p in task.Props)
                {
                    timing[SaveKey(p.Key)] = ToJson(p.Value);
                }

                // The NI-DAQmx SaveTask persists the task into Measurement & Automation Explorer
                // storage. This version persists nothing and only hands the configuration back as
                // this JSON text.
                json = new JObject { { "name", task.Name }, { "DAQmxChannel", channels }, { "timing", timing } }.ToString(Formatting.None);
                return DriverStatus.Success;
            }
        }

        /// <summary>Creates (or replaces) a custom scale.</summary>
        public static int CreateScale(string name, string type, IDictionary<string, object> properties)
        {
            lock (Sync)
            {
                Scales[name ?? string.Empty] = new Scale
                {
                    Type = type,
                    Props = properties == null
                        ? new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
                        : new Dictionary<string, object>(properties, StringComparer.OrdinalIgnoreCase),
                };
                return DriverStatus.Success;
            }
        }

        /// <summary>Gets a scale property converted to T ("ScaleType" gives the type given at creation).</summary>
        public static int GetScaleProperty<T>(string name, string property, out T value)
        {
            value = default(T);
            lock (Sync)
            {
                if (!Scales.TryGetValue(name ?? string.Empty, out Scale scale))
                {
                    return Fail(DriverStatus.UnknownScale, scale: name ?? string.Empty);
                }

                object stored = Ci.Equals(property, "ScaleType") ? scale.Type : null;
                if (stored == null && !scale.Props.TryGetValue(property ?? string.Empty, out stored))
                {
                    return Fail(DriverStatus.PropertyNotApplicable, property: property, scale: name);
                }

                return TryConvert(stored, out value) ? DriverStatus.Success : Fail(DriverStatus.InvalidPropertyValue, property: property, scale: name);
            }
        }

        /// <summary>All device names joined with ", ".</summary>
        public static int GetSystemDevices(out string names)
        {
            lock (Sync)
            {
                names = string.Join(", ", Devices.Select(d => d.Name));
                return DriverStatus.Success;
            }
        }

        /// <summary>Gets a device property converted to T.</summary>
        public static int GetDeviceProperty<T>(string device, string property, out T value)
        {
            value = default(T);
            lock (Sync)
            {
                SimulatedDevice dev = FindDevice(device);
                if (dev == null)
                {
                    return Fail(DriverStatus.UnknownDevice, device: device ?? string.Empty);
                }

                object stored;
                // Only these ten device properties are answered. Any other property fails with
                // PropertyNotApplicable, whereas the real driver exposes many more device
                // attributes.
                switch ((property ?? string.Empty).ToUpperInvariant())
                {
                    case "PRODUCTTYPE": stored = dev.ProductType; break;
                    case "PRODUCTNUM": stored = dev.ProductNumber; break;
                    case "SERIALNUM": stored = dev.SerialNumber; break;
                    case "BUSTYPE": stored = dev.BusType; break;
                    case "ISSIMULATED": stored = dev.IsSimulated ? 1 : 0; break;
                    case "PRODUCTCATEGORY": stored = dev.ProductCategory; break;
                    case "COMPACTDAQCHASSISDEVNAME": stored = dev.CompactDaqChassis; break;
                    case "COMPACTDAQSLOTNUM": stored = dev.CompactDaqSlot; break;
                    case "PXICHASSISNUM": stored = dev.PxiChassis; break;
                    case "PXISLOTNUM": stored = dev.PxiSlot; break;
                    default: return Fail(DriverStatus.PropertyNotApplicable, property: property, device: dev.Name);
                }

                if (stored == null)
                {
                    return Fail(DriverStatus.NotCompactDaqModule, property: property, device: dev.Name);
                }

                return TryConvert(stored, out value) ? DriverStatus.Success : Fail(DriverStatus.InvalidPropertyValue, property: property, device: dev.Name);
            }
        }

        /// <summary>Common read: checks, auto-start, fill(channel, data index, running sample index) per sample, count samples read.</summary>
        private static int Read(nuint handle, string kind, int samplesPerChannel, int length, out int read, Action<Channel, int, long> fill)
        {
            read = 0;
            lock (Sync)
            {
                int status = Begin(handle, kind, samplesPerChannel, length, true, true, out SimTask task, out List<Channel> channels, out int sampleCount);
                for (int i = 0; i < channels.Count && status == DriverStatus.Success; i++)
                {
                    for (int j = 0; j < sampleCount; j++)
                    {
                        fill(channels[i], (i * sampleCount) + j, task.SamplesRead + j);
                    }
                }

                if (status == DriverStatus.Success)
                {
                    task.SamplesRead += sampleCount;
                    read = sampleCount;
                }

                return status;
            }
        }

        /// <summary>Common checks: task, channels of the kind, sample count (-1: all available / from data length), samples left in a finite acquisition, buffer size, auto-start.</summary>
        private static int Begin(nuint handle, string kind, int samplesPerChannel, int length, bool read, bool autoStart, out SimTask task, out List<Channel> channels, out int sampleCount)
        {
            sampleCount = 0;
            channels = new List<Channel>();
            if (!Tasks.TryGetValue(handle, out task))
            {
                return Fail(DriverStatus.InvalidTaskHandle);
            }

            channels = task.Channels.Where(c => c.Kind == kind).ToList();
            if (channels.Count == 0 || samplesPerChannel < -1)
            {
                return Fail(channels.Count == 0 ? DriverStatus.NoChannelsOfKind : DriverStatus.InvalidSampleCount, task: task.Name);
            }

            if (autoStart)
            {
                Start(task);
            }

            sampleCount = samplesPerChannel >= 0 ? samplesPerChannel : !read ? length / channels.Count : IsSampleClock(task) ? (int)AvailableSamples(task) : 1;
            if (read && IsFiniteSampleClock(task) && sampleCount > AvailableSamples(task))
            {
                return Fail(DriverStatus.SamplesNotYetAcquired, task: task.Name);
            }

            return length < channels.Count * sampleCount ? Fail(DriverStatus.BufferTooSmall, task: task.Name) : DriverStatus.Success;
        }

        private static double ChannelDouble(Channel ch, string property)
        {
            return TryGetChannelValue(ch, property, out object v) && TryConvert(v, out double d) ? d : 0.0;
        }

        private static string SaveKey(string property)
        {
            return PropertyIds.TryGetId(property, out int id) ? id.ToString(CultureInfo.InvariantCulture) : property;
        }

        private static JToken ToJson(object value)
        {
            if (value == null)
            {
                return JValue.CreateNull();
            }

            return value is Enum ? new JValue(Convert.ToInt64(value, CultureInfo.InvariantCulture)) : JToken.FromObject(value);
        }
    }
}
