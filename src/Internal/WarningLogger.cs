/*
 * Turns DAQmx driver warnings into instrument notifications and adds each one to the collection it
 * was given.
 */
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    internal class WarningLogger : ILogger
    {
        readonly IInstrumentNotificationCollection notificationCollection;

        public WarningLogger(IInstrumentNotificationCollection notificationCollection)
        {
            this.notificationCollection = notificationCollection;
        }

        /// <summary>
        /// Each call adds a new notification, with the same identifier every time. The code is
        /// formatted through WarningFormat and the message is passed through unchanged.
        /// </summary>
        public void Warn(int code, string message)
        {
            notificationCollection.Add(
                NotificationFactory.AnnounceFromWarning(
                    string.Format(Strings.WarningFormat, code),
                    message,
                    notificationCollection,
                    NotificationIdentifier.AdaptedCommunicationWarning));
        }
    }
}
