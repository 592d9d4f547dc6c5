// Stand-in for Play Services ads: an AdView says which request it would load; no ad is ever loaded.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.Gms.Ads
{
    public class AdSize
    {
        readonly string name;

        AdSize(string name)
        {
            this.name = name;
        }

        public static AdSize SmartBanner { get; } = new AdSize("SMART_BANNER");

        public override string ToString() => name;
    }

    public class AdRequest
    {
        readonly List<string> testDevices;

        AdRequest(List<string> testDevices)
        {
            this.testDevices = testDevices;
        }

        public class Builder
        {
            readonly List<string> testDevices = new List<string>();

            public Builder AddTestDevice(string deviceId)
            {
                testDevices.Add(deviceId);
                return this;
            }

            public AdRequest Build() => new AdRequest(testDevices);
        }

        public override string ToString() => "test devices " + string.Join(", ", testDevices);
    }

    public class AdView : Views.View
    {
        public AdView(Context context) : base(context)
        {
        }

        public AdSize AdSize { get; set; }
        public string AdUnitId { get; set; }

        /// <summary>
        /// Nothing is checked here; the real AdView throws IllegalStateException when the ad size
        /// or ad unit id is unset before LoadAd.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            Console.WriteLine($"AdView {AdUnitId} ({AdSize}): ad request loaded, {request}; no ad here");
        }
    }
}
