/*
 * Holds upload configuration: a retry interval that defaults to two minutes and an optional
 * service base URL, filled from a settings dictionary when one is given.
 */
using System;
using System.Collections.Generic;

namespace Brirobex.Inuit.Suite.Portable
{
    public class UploaderSettings
    {
       
        /// <summary>
        /// Each read builds a new instance, so changes made by Parse never alter the defaults seen
        /// by other callers.
        /// </summary>
        public static UploaderSettings Default
        {
            get { return new UploaderSettings
                    {
                        TimedInterval = new TimeSpan(0, 2, 0)
                    };}
        }

        /// <summary>
        /// Sets the time interval to try to upload logged files.
        /// </summary>
        public TimeSpan TimedInterval { get; set; }

        public string BaseUrl { get; set; }

        /// <summary>
        /// With a null or empty dictionary, BaseUrl stays null and the interval stays at two
        /// minutes.
        /// </summary>
        public static UploaderSettings Parse(Dictionary<string, object> settings)
        {
            UploaderSettings uploaderSettings = Default;

            if (settings == null || settings.Count <= 0)
                return uploaderSettings;

            // If "service.url" is missing, BaseUrl is null.
            uploaderSettings.BaseUrl = settings.GetProp<string>("service.url", null);
            uploaderSettings.TimedInterval = settings.GetProp("uploader.time.interval", new TimeSpan(0, 2, 0));

            return uploaderSettings;
        }
    }
}
