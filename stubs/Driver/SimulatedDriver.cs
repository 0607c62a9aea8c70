// Stand-in for the DAQ driver (native library) and its devices: a simulated driver over the devices in stubs/SimulatedDevices.json.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace NationalInstruments.DAQmx.Simulated
{
    /// <summary>
    /// The simulated driver: tasks, channels, properties, errors. One call per driver function; thread-safe via one lock.
    /// </summary>
    public static partial class SimulatedDriver
    {
        private static readonly StringComparer Ci = StringComparer.OrdinalIgnoreCase;
        private static readonly object Computed = new object();
        private static readonly Regex RangeRegex = new Regex(@"^(.*?)(\d+):(\d+)$");
        private static readonly string[] Kinds = { "AI", "AO", "DI", "DO", "CI", "CO" };

        /// <summary>Channel property defaults; entries marked Computed are derived from the channel's device.</summary>
        private static readonly Dictionary<string, object> Defaults = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            { "AIFilterEnable", 0 },
            { "AICoupling", "DC" },
            { "AITermCfg", -1 },
            { "AIMin", Computed },
            { "AIMax", Computed },
            { "AOMin", Computed },
            { "AOMax", Computed },
            { "COPulseTerm", Computed },
            { "CICountEdgesTerm", Computed },
            { "AICustomScaleName", string.Empty },
            { "AIBridgeInitialVoltage", 0.0 },
            { "AIBridgeShuntCalGainAdjust", 1.0 },
            { "CIMin", 0.0 },
            { "CIMax", 1000.0 },
            { "CICountEdgesCountResetEnable", 0 },
            { "CICtrTimebaseRate", Computed },
            { "AIThrmstrR1", 5000.0 },
        };

        /// <summary>Task property defaults; entries marked Computed are derived from the task.</summary>
        private static readonly Dictionary<string, object> TaskDefaults = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            { "SampTimingType", "OnDemand" },
            { "SampQuantSampMode", "FiniteSamples" },
            { "SampQuantSampPerChan", 1000UL },
            { "SampClkRate", 1000.0 },
            { "SampClkMaxRate", Computed },
            { "SampClkTimebaseRate", 100000000.0 },
            { "ReadChannelsToRead", Computed },
            { "ReadOverWrite", "DoNotOverwriteUnreadSamples" },
            { "ReadAvailSampPerChan", Computed },
            { "ReadPowerSupplyFaultChansExist", 0 },
            { "ReadInputLimitsFaultChansExist", 0 },
            { "ReadOvercurrentChansExist", 0 },
            { "ReadPowerSupplyFaultChans", string.Empty },
            { "ReadInputLimitsFaultChans", string.Empty },
            { "ReadOvercurrentChans", string.Empty },
            { "StartTrigType", "None" },
            { "RefTrigType", "None" },
        };

        private static readonly object Sync = new object();
        private static readonly Dictionary<nuint, SimTask> Tasks = new Dictionary<nuint, SimTask>();
        private static readonly Dictionary<string, bool> LineStates = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, double[]> AnalogOutputs = new Dictionary<string, double[]>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, Scale> Scales = new Dictionary<string, Scale>(StringComparer.OrdinalIgnoreCase);
        private static List<SimulatedDevice> devices;
        private static List<Usage> lastError;
        private static nuint nextHandle = 1;
        private static int unnamedCount;

        private sealed class Channel
        {
            public string Kind;
            public string Name;
            public string Physical;
            public SimulatedDevice Device;
            public Dictionary<string, object> Props;
        }

        private sealed class SimTask
        {
            public string Name;
            public List<Channel> Channels = new List<Channel>();
            public Dictionary<string, object> Props = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            public bool Running;
            public long SamplesRead;
            public long SamplesWritten;
            public long StartTicks;
        }

        private sealed class Scale
        {
            public string Type;
            public Dictionary<string, object> Props;
        }

        private sealed class Usage
        {
            public string Label;
            public int Type;
            public string Value;
            public string RawValue;
        }

        /// <summary>
        /// The device list comes from the JSON description loaded once on first use, not from
        /// detected hardware, so later changes to that file are not seen.
        /// </summary>
        private static List<SimulatedDevice> Devices => devices ?? (devices = SimulatedDevice.Load());

        /// <summary>English message of a status code. Always returns 0.</summary>
        public static int GetErrorString(int code, out string message)
        {
            message = DriverStatus.Message(code);
            return DriverStatus.Success;
        }

        /// <summary>JSON text {"dynamic":[usage items]} describing the last error, or {} when there was none.</summary>
        public static int GetExtendedErrorInfo(bool raw, out string json)
        {
            lock (Sync)
            {
                if (lastError == null)
                {
                    json = "{}";
                    return DriverStatus.Success;
                }

                var items = new JArray();
                foreach (Usage u in lastError)
                {
                    items.Add(new JObject
                    {
                        { "type", "usage" },
                        { "key", raw ? u.Label + ":" + u.Type : u.Label },
                        { "value", raw ? u.RawValue : u.Value },
                    });
                }

                json = new JObject { { "dynamic", items } }.ToString(Formatting.None);
                return DriverStatus.Success;
            }
        }

        /// <summary>Records the last error with its usage items (in the fixed order) and returns the code.</summary>
        private static int Fail(int code, string channel = null, string property = null, string physical = null, string device = null, string task = null, string scale = null)
        {
            var items = new List<Usage>();
            AddUsage(items, "Channel Name", UsageType.ChannelName, channel, channel);
            AddUsage(items, "Property", UsageType.Property, property, property == null ? null : property + ":" + PropertyIds.IdOf(property));
            AddUsage(items, "Physical Channel", UsageType.PhysicalChannel, physical, physical);
            AddUsage(items, "Device", UsageType.Device, device, device);
            AddUsage(items, "Task Name", UsageType.TaskName, task, task);
            AddUsage(items, "Scale Name", UsageType.ScaleName, scale, scale);
            lastError = items;
            return code;
        }

        private static void AddUsage(List<Usage> items, string label, int type, string value, string rawValue)
        {
            if (value != null)
            {
                items.Add(new Usage { Label = label, Type = type, Value = value, RawValue = rawValue });
            }
        }

        /// <summary>Creates a task; the name must be unique among live tasks.</summary>
        public static int CreateTask(string taskName, out nuint handle)
        {
            handle = 0;
            lock (Sync)
            {
                string name = string.IsNullOrEmpty(taskName) ? "_unnamedTask<" + unnamedCount++ + ">" : taskName;
                if (Tasks.Values.Any(t => Ci.Equals(t.Name, name)))
                {
                    return Fail(DriverStatus.DuplicateTaskName, task: name);
                }

                handle = nextHandle++;
                Tasks[handle] = new SimTask { Name = name };
                return DriverStatus.Success;
            }
        }

        /// <summary>Frees a task.</summary>
        public static int ClearTask(nuint handle)
        {
            lock (Sync)
            {
                return Tasks.Remove(handle) ? DriverStatus.Success : Fail(DriverStatus.InvalidTaskHandle);
            }
        }

        /// <summary>Adds channels of a kind (AI, AO, DI, DO, CI, CO) for a physical channel, list or range.</summary>
        public static int CreateChannel(nuint handle, string kind, string physicalChannel, string nameToAssign, IDictionary<string, object> properties)
        {
            lock (Sync)
            {
                if (!Tasks.TryGetValue(handle, out SimTask task))
                {
                    return Fail(DriverStatus.InvalidTaskHandle);
                }

                string knownKind = Kinds.FirstOrDefault(x => Ci.Equals(x, kind));
                if (knownKind == null)
                {
                    return Fail(DriverStatus.InvalidChannelKind, physical: physicalChannel);
                }

                var found = new List<Tuple<string, string, SimulatedDevice>>();
                foreach (string raw in (physicalChannel ?? string.Empty).Split(','))
                {
                    string token = raw.Trim().TrimStart('/');
                    int slash = token.IndexOf('/');
                    string devName = slash > 0 ? token.Substring(0, slash) : token;
                    SimulatedDevice dev = FindDevice(devName);
                    if (dev == null)
                    {
                        return Fail(DriverStatus.UnknownDevice, physical: token, device: devName);
                    }

                    List<string> available = dev.ChannelsOfKind(knownKind);
                    foreach (string local in ExpandRange(slash > 0 ? token.Substring(slash + 1) : string.Empty))
                    {
                        string match = available.FirstOrDefault(c => Ci.Equals(c, local));
                        if (match == null)
                        {
                            return Fail(DriverStatus.PhysicalChannelNotFound, physical: devName + "/" + local, device: dev.Name);
                        }

                        found.Add(Tuple.Create(devName + "/" + local, dev.Name + "/" + match, dev));
                    }
                }

                if (properties != null && properties.TryGetValue("AICustomScaleName", out object scaleName) && !IsKnownScale(scaleName))
                {
                    return Fail(DriverStatus.UnknownScale, property: "AICustomScaleName", scale: Convert.ToString(scaleName, CultureInfo.InvariantCulture));
                }

                var created = new List<Channel>();
                for (int i = 0; i < found.Count; i++)
                {
                    string name = string.IsNullOrEmpty(nameToAssign) ? found[i].Item1 : found.Count > 1 ? nameToAssign + i : nameToAssign;
                    if (task.Channels.Concat(created).Any(c => Ci.Equals(c.Name, name)))
                    {
                        return Fail(DriverStatus.DuplicateChannelName, channel: name);
                    }

                    created.Add(new Channel
                    {
                        Kind = knownKind,
                        Name = name,
                        Physical = found[i].Item2,
                        Device = found[i].Item3,
                        Props = properties == null
                            ? new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
                            : new Dictionary<string, object>(properties, StringComparer.OrdinalIgnoreCase),
                    });
                }

                task.Channels.AddRange(created);
                return DriverStatus.Success;
            }
        }

        /// <summary>Gets a channel property (first addressed channel) converted to T.</summary>
        public static int GetChannelProperty<T>(nuint handle, string channel, string property, out T value)
        {
            value = default(T);
            lock (Sync)
            {
                int status = Resolve(handle, channel, out SimTask task, out List<Channel> channels);
                if (status != DriverStatus.Success)
                {
                    return status;
                }

                Channel ch = channels[0];
                if (!TryGetChannelValue(ch, property, out object stored))
                {
                    return Fail(DriverStatus.PropertyNotApplicable, channel: ch.Name, property: property);
                }

                return TryConvert(stored, out value) ? DriverStatus.Success : Fail(DriverStatus.InvalidPropertyValue, channel: ch.Name, property: property);
            }
        }

        /// <summary>Sets a channel property on every addressed channel.</summary>
        public static int SetChannelProperty(nuint handle, string channel, string property, object value)
        {
            lock (Sync)
            {
                int status = Resolve(handle, channel, out SimTask task, out List<Channel> channels);
                if (status != DriverStatus.Success)
                {
                    return status;
                }

                foreach (Channel ch in channels)
                {
                    if (Ci.Equals(property, "PhysicalChanName") || Ci.Equals(property, "ChanType"))
                    {
                        return Fail(DriverStatus.ReadOnlyProperty, channel: ch.Name, property: property);
                    }

                    if (!IsAcceptable(value, TryGetChannelValue(ch, property, out object current) ? current : null))
                    {
                        return Fail(DriverStatus.InvalidPropertyValue, channel: ch.Name, property: property);
                    }

                    if (Ci.Equals(property, "AICustomScaleName") && !IsKnownScale(value))
                    {
                        return Fail(DriverStatus.UnknownScale, channel: ch.Name, property: property, scale: Convert.ToString(value, CultureInfo.InvariantCulture));
                    }
                }

                foreach (Channel ch in channels)
                {
                    // There is no table of valid property names. Any name is accepted and stored,
                    // provided the value passes IsAcceptable, and a name with no stored value or
                    // default accepts any non-null finite value. The real driver instead rejects
                    // properties it does not define for the channel.
                    ch.Props[property] = value;
                }

                return DriverStatus.Success;
            }
        }

        /// <summary>Removes a stored channel property so the default comes back.</summary>
        public static int ResetChannelProperty(nuint handle, string channel, string property)
        {
            lock (Sync)
            {
                int status = Resolve(handle, channel, out SimTask task, out List<Channel> channels);
                if (status != DriverStatus.Success)
                {
                    return status;
                }

                foreach (Channel ch in channels)
                {
                    if (!ch.Props.ContainsKey(property) && !TryGetChannelDefault(ch, property, out object unused))
                    {
                        return Fail(DriverStatus.PropertyNotApplicable, channel: ch.Name, property: property);
                    }
                }

                channels.ForEach(ch => ch.Props.Remove(property));
                return DriverStatus.Success;
            }
        }

        /// <summary>Gets a task property converted to T.</summary>
        public static int GetTaskProperty<T>(nuint handle, string property, out T value)
        {
            value = default(T);
            lock (Sync)
            {
                if (!Tasks.TryGetValue(handle, out SimTask task))
                {
                    return Fail(DriverStatus.InvalidTaskHandle);
                }

                if (!TryGetTaskValue(task, property, out object stored))
                {
                    return Fail(DriverStatus.PropertyNotApplicable, property: property);
                }

                return TryConvert(stored, out value) ? DriverStatus.Success : Fail(DriverStatus.InvalidPropertyValue, property: property);
            }
        }

        /// <summary>Sets a task property; SampClkRate above SampClkMaxRate is coerced (warning).</summary>
        public static int SetTaskProperty(nuint handle, string property, object value)
        {
            lock (Sync)
            {
                if (!Tasks.TryGetValue(handle, out SimTask task))
                {
                    return Fail(DriverStatus.InvalidTaskHandle);
                }

                if (IsReadOnlyTaskProperty(property))
                {
                    return Fail(DriverStatus.ReadOnlyProperty, property: property);
                }

                if (!IsAcceptable(value, TryGetTaskValue(task, property, out object current) ? current : null))
                {
                    return Fail(DriverStatus.InvalidPropertyValue, property: property);
                }

                if (Ci.Equals(property, "SampClkRate") && TryGetTaskValue(task, "SampClkMaxRate", out object max)
                    && Convert.ToDouble(value, CultureInfo.InvariantCulture) > (double)max)
                {
                    task.Props[property] = max;
                    return DriverStatus.ValueCoerced;
                }

                // As with channels, an unknown task property name is simply stored rather than
                // rejected.
                task.Props[property] = value;
                return DriverStatus.Success;
            }
        }

        /// <summary>Implicit timing (the channel's own signal times the task): sets the timing type, sample mode and samples per channel.</summary>
        public static int CfgImplicitTiming(nuint handle, object sampleMode, ulong samplesPerChannel)
        {
            int status = SetTaskProperty(handle, "SampTimingType", "Implicit");
            status = status != DriverStatus.Success ? status : SetTaskProperty(handle, "SampQuantSampMode", sampleMode);
            return status != DriverStatus.Success ? status : SetTaskProperty(handle, "SampQuantSampPerChan", samplesPerChannel);
        }

        /// <summary>Removes a stored task property so the default comes back.</summary>
        public static int ResetTaskProperty(nuint handle, string property)
        {
            lock (Sync)
            {
                if (!Tasks.TryGetValue(handle, out SimTask task))
                {
                    return Fail(DriverStatus.InvalidTaskHandle);
                }

                if (IsReadOnlyTaskProperty(property) || (!task.Props.ContainsKey(property) && !TaskDefaults.ContainsKey(property)))
                {
                    return Fail(DriverStatus.PropertyNotApplicable, property: property);
                }

                task.Props.Remove(property);
                return DriverStatus.Success;
            }
        }

        /// <summary>Sets a task property directly on the live task with that name (test hook).</summary>
        public static void InjectTaskProperty(string taskName, string property, object value)
        {
            lock (Sync)
            {
                SimTask task = Tasks.Values.FirstOrDefault(t => Ci.Equals(t.Name, taskName));
                if (task != null)
                {
                    task.Props[property] = value;
                }
            }
        }

        /// <summary>Virtual channel names joined with ", ".</summary>
        public static int GetTaskChannels(nuint handle, out string channels)
        {
            return WithTask(handle, out channels, t => string.Join(", ", t.Channels.Select(c => c.Name)));
        }

        /// <summary>Distinct device names in channel order joined with ", ".</summary>
        public static int GetTaskDevices(nuint handle, out string devices)
        {
            return WithTask(handle, out devices, t => string.Join(", ", t.Channels.Select(c => c.Device.Name).Distinct(Ci)));
        }

        /// <summary>The task's name.</summary>
        public static int GetTaskName(nuint handle, out string name)
        {
            return WithTask(handle, out name, t => t.Name);
        }

        /// <summary>Starts a task (resets the samples read when it was stopped).</summary>
        public static int StartTask(nuint handle)
        {
            return WithTask(handle, out bool unused, t => Start(t));
        }

        /// <summary>Stops a task; stopping a stopped task is fine.</summary>
        public static int StopTask(nuint handle)
        {
            return WithTask(handle, out bool unused, t => t.Running = false);
        }

        /// <summary>Task state actions: Verify, Abort, Unreserve.</summary>
        public static int TaskControl(nuint handle, string action)
        {
            lock (Sync)
            {
                if (!Tasks.TryGetValue(handle, out SimTask task))
                {
                    return Fail(DriverStatus.InvalidTaskHandle);
                }

                switch ((action ?? string.Empty).ToUpperInvariant())
                {
                    // Only Verify, Abort and Unreserve are handled. The DAQmx task-control actions
                    // Start, Stop, Commit and Reserve fall to the default and fail with
                    // InvalidTaskAction here.
                    case "VERIFY":
                        return task.Channels.Count == 0 ? Fail(DriverStatus.NoChannelsInTask, task: task.Name) : DriverStatus.Success;
                    case "ABORT":
                    case "UNRESERVE":
                        task.Running = false;
                        return DriverStatus.Success;
                    default:
                        return Fail(DriverStatus.InvalidTaskAction, task: task.Name);
                }
            }
        }

        /// <summary>1 when not running, or running a finite acquisition whose samples have all been read, or a finite generation whose written samples have all been generated at the sample clock's rate; else 0.</summary>
        public static int IsTaskDone(nuint handle, out int done)
        {
            // Completion of a finite generation is judged from wall-clock time since start
            // multiplied by SampClkRate, not from hardware. For example, 1000 written samples at
            // 1000 S/s count as done one second after Start.
            return WithTask(handle, out done, t => !t.Running || (IsFiniteSampleClock(t) && (IsOutputTask(t) ? GeneratedSamples(t) >= t.SamplesWritten : t.SamplesRead >= (long)TaskULong(t, "SampQuantSampPerChan"))) ? 1 : 0);
        }

        private static bool IsOutputTask(SimTask task)
        {
            return task.Channels.All(c => c.Kind == "AO" || c.Kind == "DO" || c.Kind == "CO");
        }

        private static double GeneratedSamples(SimTask task)
        {
            return TryGetTaskValue(task, "SampClkRate", out object rate) ? (DateTime.Now.Ticks - task.StartTicks) * Convert.ToDouble(rate, CultureInfo.InvariantCulture) / TimeSpan.TicksPerSecond : 0;
        }

        private static int WithTask<TResult>(nuint handle, out TResult result, Func<SimTask, TResult> func)
        {
            result = default(TResult);
            lock (Sync)
            {
                if (!Tasks.TryGetValue(handle, out SimTask task))
                {
                    return Fail(DriverStatus.InvalidTaskHandle);
                }

                result = func(task);
                return DriverStatus.Success;
            }
        }

        private static bool Start(SimTask task)
        {
            if (!task.Running)
            {
                // Starting touches no hardware. It only sets the running flag, restarts the read
                // counter and records the start time used for time stamps and generation progress.
                task.Running = true;
                task.SamplesRead = 0;
                task.StartTicks = DateTime.Now.Ticks;
            }

            return true;
        }

        private static SimulatedDevice FindDevice(string name)
        {
            return Devices.FirstOrDefault(d => Ci.Equals(d.Name, name));
        }

        /// <summary>"ai0:3" gives ai0..ai3 (also descending); anything else gives itself.</summary>
        private static List<string> ExpandRange(string text)
        {
            Match m = RangeRegex.Match(text);
            if (!m.Success)
            {
                return new List<string> { text };
            }

            int first = int.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture);
            int last = int.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture);
            int step = first <= last ? 1 : -1;
            var result = new List<string>();
            for (int i = first; i != last + step; i += step)
            {
                result.Add(m.Groups[1].Value + i.ToString(CultureInfo.InvariantCulture));
            }

            return result;
        }

        /// <summary>Finds the addressed channels: virtual or physical names, a comma list, or "" for all.</summary>
        private static int Resolve(nuint handle, string spec, out SimTask task, out List<Channel> channels)
        {
            channels = new List<Channel>();
            if (!Tasks.TryGetValue(handle, out task))
            {
                return Fail(DriverStatus.InvalidTaskHandle);
            }

            if (string.IsNullOrWhiteSpace(spec))
            {
                channels.AddRange(task.Channels);
                return channels.Count > 0 ? DriverStatus.Success : Fail(DriverStatus.ChannelNotInTask, channel: spec ?? string.Empty);
            }

            foreach (string raw in spec.Split(','))
            {
                string token = raw.Trim();
                Channel ch = FindChannel(task, token);
                List<string> names = ch != null ? new List<string> { token } : ExpandRange(token);
                foreach (string name in names)
                {
                    ch = FindChannel(task, name);
                    if (ch == null)
                    {
                        return Fail(DriverStatus.ChannelNotInTask, channel: name);
                    }

                    channels.Add(ch);
                }
            }

            return DriverStatus.Success;
        }

        private static Channel FindChannel(SimTask task, string name)
        {
            return task.Channels.FirstOrDefault(c => Ci.Equals(c.Name, name))
                ?? task.Channels.FirstOrDefault(c => Ci.Equals(c.Physical, name.TrimStart('/')));
        }

        private static bool TryGetChannelValue(Channel ch, string property, out object value)
        {
            if (Ci.Equals(property, "PhysicalChanName"))
            {
                value = ch.Physical;
                return true;
            }

            if (Ci.Equals(property, "ChanType"))
            {
                value = ch.Kind;
                return true;
            }

            return ch.Props.TryGetValue(property, out value) || TryGetChannelDefault(ch, property, out value);
        }

        /// <summary>Default of a property for this channel's kind (properties prefixed AI/AO/DI/DO/CI/CO apply only to that kind).</summary>
        private static bool TryGetChannelDefault(Channel ch, string property, out object value)
        {
            value = null;
            if (ch.Kind == "AI" && ch.Device.AiDefaults != null && ch.Device.AiDefaults.TryGetValue(property, out value))
            {
                return true;
            }

            if (!AppliesToKind(ch.Kind, property) || !Defaults.TryGetValue(property, out value))
            {
                return false;
            }

            if (value == Computed)
            {
                string local = ch.Physical.Substring(ch.Physical.IndexOf('/') + 1);
                switch (property.ToUpperInvariant())
                {
                    case "AIMIN": value = -SoundPressurePeak(ch) ?? ch.Device.AiMin; break;
                    case "AIMAX": value = SoundPressurePeak(ch) ?? ch.Device.AiMax; break;
                    case "AOMIN": value = ch.Device.AoMin; break;
                    case "AOMAX": value = ch.Device.AoMax; break;
                    case "CICTRTIMEBASERATE": value = ch.Device.MaxTimebase; break;
                    case "COPULSETERM": value = "/" + ch.Device.Name + "/" + local + "InternalOutput"; break;
                    default: value = "/" + ch.Device.Name + "/PFI0"; break;
                }
            }

            return true;
        }

        private static bool AppliesToKind(string kind, string property)
        {
            string prefix = property != null && property.Length >= 2 ? property.Substring(0, 2) : string.Empty;
            return !Kinds.Contains(prefix) || prefix == kind;
        }

        private static bool TryGetTaskValue(SimTask task, string property, out object value)
        {
            value = null;
            if (Ci.Equals(property, "ReadAvailSampPerChan"))
            {
                value = AvailableSamples(task);
                return true;
            }

            if (Ci.Equals(property, "SampClkMaxRate"))
            {
                var rates = task.Channels.Select(c => c.Device.MaxSampleRate).ToList();
                value = rates.Count > 0 ? (object)rates.Min() : null;
                return value != null;
            }

            if (task.Props.TryGetValue(property ?? string.Empty, out value))
            {
                return true;
            }

            if (Ci.Equals(property, "ReadChannelsToRead"))
            {
                value = string.Join(", ", task.Channels.Select(c => c.Name));
                return true;
            }

            return TaskDefaults.TryGetValue(property ?? string.Empty, out value) && value != Computed;
        }

        private static bool IsReadOnlyTaskProperty(string property)
        {
            return Ci.Equals(property, "SampClkMaxRate") || Ci.Equals(property, "ReadAvailSampPerChan");
        }

        private static string TaskString(SimTask task, string property)
        {
            return TryGetTaskValue(task, property, out object v) && TryConvert(v, out string s) ? s : string.Empty;
        }

        private static ulong TaskULong(SimTask task, string property)
        {
            return TryGetTaskValue(task, property, out object v) && TryConvert(v, out ulong n) ? n : 0UL;
        }

        private static bool IsSampleClock(SimTask task)
        {
            return Ci.Equals(TaskString(task, "SampTimingType"), "SampleClock");
        }

        private static bool IsFiniteSampleClock(SimTask task)
        {
            return IsSampleClock(task) && Ci.Equals(TaskString(task, "SampQuantSampMode"), "FiniteSamples");
        }

        /// <summary>Samples per channel available to read: finite remaining, continuous fixed 100, else (and for an output task) 0.</summary>
        private static uint AvailableSamples(SimTask task)
        {
            if (!task.Running || !IsSampleClock(task) || IsOutputTask(task))
            {
                return 0;
            }

            if (!IsFiniteSampleClock(task))
            {
                // A continuous acquisition always reports 100 samples per channel available,
                // however much time has passed. The real driver reports what the hardware has
                // actually buffered.
                return 100;
            }

            return (uint)Math.Max(0L, (long)TaskULong(task, "SampQuantSampPerChan") - task.SamplesRead);
        }

        private static bool IsKnownScale(object name)
        {
            string s = Convert.ToString(name, CultureInfo.InvariantCulture);
            return string.IsNullOrEmpty(s) || Scales.ContainsKey(s);
        }

        /// <summary>A value is acceptable when not null, not NaN/infinite, and convertible to the current value's type.</summary>
        private static bool IsAcceptable(object value, object current)
        {
            if (value == null || (value is double d && !double.IsFinite(d)) || (value is float f && !float.IsFinite(f)))
            {
                return false;
            }

            try
            {
                // The only value check is that the value converts to the current value's type.
                // There are no range or coercion checks of the kind the real driver applies to
                // most properties, apart from the SampClkRate limit in SetTaskProperty.
                return current == null || ConvertTo(value, current.GetType()) != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Converts a stored value to T (enums by name or number, enum to its name, else ChangeType).</summary>
        private static bool TryConvert<T>(object stored, out T value)
        {
            value = default(T);
            try
            {
                value = (T)ConvertTo(stored, typeof(T));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static object ConvertTo(object stored, Type type)
        {
            if (stored == null || type.IsInstanceOfType(stored))
            {
                return stored;
            }

            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsEnum)
            {
                return stored is string s ? Enum.Parse(target, s, true) : Enum.ToObject(target, Convert.ToInt64(stored, CultureInfo.InvariantCulture));
            }

            if (target == typeof(string) && stored is Enum)
            {
                return stored.ToString();
            }

            return Convert.ChangeType(stored, target, CultureInfo.InvariantCulture);
        }
    }
}
