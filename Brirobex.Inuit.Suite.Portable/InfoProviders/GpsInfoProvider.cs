/*
 * Reports GPS as active unless the locator status is Disabled or NotAvailable, so NotInitialized,
 * Initializing, NoData and Ready all count as active.
 */
using System;

using Windows.Devices.Geolocation;

namespace Brirobex.Inuit.Suite.Portable.InfoProviders
{
    internal static class GpsInfoProvider
    {
        internal static Func<Geolocator> GeoLocatorFunc = () => new Geolocator();

        public static bool GpsActive()
        {
            var locator = GeoLocatorFunc();
            return locator.LocationStatus != PositionStatus.Disabled && locator.LocationStatus != PositionStatus.NotAvailable;
        }
    }
}
