/*
 * Turns UI observations into receptor events and sends them through a logger named ReceptorLogger.
 * Each public method starts from the same base event, which holds the page, the source id, the
 * current time and the Receptor event type. It then sets the receptor kind, and tap events also
 * record a position.
 */
using Brirobex.Inuit.Suite.Portable.Contracts;
using Brirobex.Inuit.Suite.Portable.Contracts.Receptor;
using Windows.Foundation;

namespace Brirobex.Inuit.Suite.Portable.Receptor
{
    public class ReceptorLogger
    {
        private readonly ILogger _logger;

        /// <summary>
        /// The logger is obtained from LogManager at construction, so an instance built before
        /// LogManager.Init gets a null uploader.
        /// </summary>
        public ReceptorLogger()
        {
            _logger = LogManager.CreateLogger("ReceptorLogger");
        }

        public void LogLoadedEvent(string pageName, string senderId)
        {
            var item = BaseEvent(pageName, senderId);
            item.Receptor.ReceptorType = ReceptorEventType.ContentLoaded;
            _logger.Log(item);
        }

        /// <summary>
        /// Receptor data is created here so the public methods can set fields on item.Receptor
        /// directly.
        /// </summary>
        private static EventItem BaseEvent(string pageName, string senderId)
        {
            return new EventItem
            {
                Receptor = new ReceptorData
                {
                    Page = pageName,
                    SourceId = senderId
                },
                Time = ApplicationExtensions.GetCurrentTime(),
                Type = EventType.Receptor
            };
        }

        /// <summary>
        /// Navigating and navigated events take their kind from the caller instead of a fixed
        /// value.
        /// </summary>
        public void LogNavigating(ReceptorEventType type, string pageName, string senderId)
        {
            var item = BaseEvent(pageName, senderId);
            item.Receptor.ReceptorType = type;
            _logger.Log(item);
        }


        public void LogNavigated(ReceptorEventType type, string pageName, string senderId)
        {
            var item = BaseEvent(pageName, senderId);
            item.Receptor.ReceptorType = type;
            _logger.Log(item);
        }

        public void LogTapEvent(string pageName, string senderId, Point position)
        {
            var item = BaseEvent(pageName, senderId);
            item.Receptor.ReceptorType = ReceptorEventType.Tap;
            // The coordinates are copied into a plain data object.
            item.Receptor.Position = new PointData
            {
                X = position.X,
                Y = position.Y
            };
            _logger.Log(item);
        }
    }
}
