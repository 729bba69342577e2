/*
 * Shared helpers: a local timestamp string with milliseconds and UTC offset, JSON serialization of
 * data contracts into bytes, and typed lookup in the settings dictionaries read by
 * StreamAppenderSettings.Parse.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Json;

namespace Brirobex.Inuit.Suite.Portable
{
    internal static class ApplicationExtensions
    {
        public static string GetCurrentTime()
        {
            return DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss.fffzzz");
        }

        /// <summary>
        /// Serializes using the contract of the static type T rather than the object's runtime
        /// type.
        /// </summary>
        public static byte[] Serialize<T>(this T data)
        {
            var serializer = new DataContractJsonSerializer(typeof(T));

            using (var memoryStream = new MemoryStream())
            {
                serializer.WriteObject(memoryStream, data);

                memoryStream.Flush();

                return memoryStream.ToArray();
            }
        }

        public static T GetProp<T>(this Dictionary<string, object> settings, string key, T defaultVal = default(T))
        {
            // A missing key gives defaultVal; a present value of another type makes the cast
            // throw, and a null dictionary fails at ContainsKey.
            if (!settings.ContainsKey(key))
            {
                return defaultVal;
            }

            return (T)settings[key];
        }
        public const string BaseUrl = "https://service.example/inuit/api/";
    }
}
