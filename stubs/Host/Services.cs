// Stand-in for the measurement host program's services (NationalInstruments.InstrumentFramework):
// notifications, error information, name validation, deployment, the host's notification collection
// and instrument information.
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework
{
    public enum NotificationIdentifier
    {
        AdaptedCommunicationWarning,
        ErrorEvent
    }

    public sealed class InstrumentNotification
    {
        public InstrumentNotification(string title, string message, NotificationIdentifier identifier)
        {
            Title = title;
            Message = message;
            Identifier = identifier;
        }

        public string Title { get; }

        public string Message { get; }

        public NotificationIdentifier Identifier { get; }
    }

    public interface IInstrumentNotificationCollection
    {
        void Add(InstrumentNotification notification);
    }

    /// <summary>
    /// The host's plain notification collection: keeps what it is told.
    /// </summary>
    public sealed class InstrumentNotificationCollection : List<InstrumentNotification>, IInstrumentNotificationCollection
    {
    }

    public static class NotificationFactory
    {
        public static InstrumentNotification AnnounceFromWarning(string title, string message, IInstrumentNotificationCollection collection, NotificationIdentifier identifier)
        {
            return new InstrumentNotification(title, message, identifier);
        }
    }

    public class InstrumentFrameworkException : Exception
    {
        public InstrumentFrameworkException(string message)
            : base(message)
        {
        }

        public InstrumentFrameworkException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public interface IErrorInformation
    {
        string Title { get; }

        string Text { get; }

        string HelpLink { get; }

        int Code { get; }
    }

    public sealed class ErrorInformation : IErrorInformation
    {
        public ErrorInformation(string title, string text, string helpLink, int code)
        {
            Title = title;
            Text = text;
            HelpLink = helpLink;
            Code = code;
        }

        public string Title { get; }

        public string Text { get; }

        public string HelpLink { get; }

        public int Code { get; }
    }

    public interface IInstrumentInformation
    {
        string GetChannelAlias(string channelName);
    }

    /// <summary>
    /// The host's plain instrument information: maps channel names to the aliases the user gave them.
    /// </summary>
    public sealed class InstrumentInformation : IInstrumentInformation
    {
        private readonly IDictionary<string, string> aliases;

        public InstrumentInformation(IDictionary<string, string> aliases)
        {
            this.aliases = aliases;
        }

        public string GetChannelAlias(string channelName)
        {
            return aliases.TryGetValue(channelName, out var alias) ? alias : null;
        }
    }

    public delegate IErrorInformation TranslateErrorDelegate(Exception e, string title, IInstrumentInformation instrumentInformation);

    public interface IExceptionTranslator
    {
        bool CanTranslate(Exception error);

        string GetTitle(Exception error);

        NotificationIdentifier NotificationIdentifier(Exception error);

        TranslateErrorDelegate ErrorDelegate { get; }
    }

    public interface IDriverDeployment
    {
        string DriverLibraryPath { get; }

        string DriverRegisterEntryPoint { get; }

        string DriverUnregisterEntryPoint { get; }

        string DriverDeployEntryPoint { get; }

        string DriverUndeployEntryPoint { get; }

        string FormatDriverConfigurationString(string taskConfigString, string driverTaskName);
    }

    public enum NameValidationType
    {
        ElementName,
        GroupName,
        Device
    }

    /// <summary>
    /// Both spellings of each result name the same outcome.
    /// </summary>
    public enum NameValidationResult
    {
        Valid = 0,
        NoError = Valid,
        Empty = 1,
        NameEmpty = Empty,
        NameContainsIllegalCharacters = 2,
        InvalidCharacter = NameContainsIllegalCharacters
    }

    public interface INameValidator
    {
        char[] GetInvalidNameCharacters(NameValidationType type);

        NameValidationResult ValidateName(string name, NameValidationType type);
    }

    public static class EnumerableExtensions
    {
        public static bool HasFewerThan<T>(this IEnumerable<T> source, int count)
        {
            return source.Take(count).Count() < count;
        }
    }
}
