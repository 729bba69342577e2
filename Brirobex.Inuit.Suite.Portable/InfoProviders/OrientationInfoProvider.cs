/*
 * Takes a fresh reading of the display and application-view orientation on each call and
 * translates the platform enums into the contract's DeviceOrientation and ApplicationOrientation
 * values. The private constructor and setters mean instances come only from GetOrientationInfo.
 */
using System;

using Brirobex.Inuit.Suite.Portable.Contracts;

using Windows.Graphics.Display;
using Windows.UI.ViewManagement;

namespace Brirobex.Inuit.Suite.Portable.InfoProviders
{
    internal class OrientationInfoProvider
    {
        /// <summary>
        /// Both factories use GetForCurrentView, so GetOrientationInfo must run on a thread that
        /// has a current view; either factory can be replaced to supply other objects.
        /// </summary>
        internal static Func<DisplayInformation> DisplayInfoFunc = () => DisplayInformation.GetForCurrentView();
        internal static Func<ApplicationView> ApplicationViewFunc = () => ApplicationView.GetForCurrentView();

        public DeviceOrientation DeviceOrientation { get; private set; }
        public ApplicationOrientation ApplicationOrientation { get; private set; }

        private OrientationInfoProvider()
        {
        }

        public static OrientationInfoProvider GetOrientationInfo()
        {
            var info = new OrientationInfoProvider();
            var displayInfo = DisplayInfoFunc();

            // Flipped display orientations map to the upside-down and right-hand values; any
            // unlisted value, such as None, leaves DeviceOrientation at its enum default.
            switch (displayInfo.CurrentOrientation)
            {
                case DisplayOrientations.Portrait:
                    info.DeviceOrientation = DeviceOrientation.Portrait;
                    break;
                case DisplayOrientations.PortraitFlipped:
                    info.DeviceOrientation = DeviceOrientation.PortraitUpsideDown;
                    break;
                case DisplayOrientations.Landscape:
                    info.DeviceOrientation = DeviceOrientation.LandscapeLeft;
                    break;
                case DisplayOrientations.LandscapeFlipped:
                    info.DeviceOrientation = DeviceOrientation.LandscapeRight;
                    break;
            }

            var appView = ApplicationViewFunc();

            // Any view orientation other than the two listed leaves ApplicationOrientation at its
            // enum default.
            switch (appView.Orientation)
            {
                case ApplicationViewOrientation.Portrait:
                    info.ApplicationOrientation = ApplicationOrientation.Portrait;
                    break;
                case ApplicationViewOrientation.Landscape:
                    info.ApplicationOrientation = ApplicationOrientation.Landscape;
                    break;
            }

            return info;
        }
    }
}
