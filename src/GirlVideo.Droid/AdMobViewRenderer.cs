/*
 * Shows the shared AdmobView on Android as a Google Mobile Ads smart banner. The assembly
 * attribute registers the renderer, and when an element is attached, OnElementChanged builds the
 * AdView once, starts loading an ad and hands the view to Xamarin.Forms as the native control.
 */
using Android.Content;
using Android.Gms.Ads;
using GirlVideo.Droid;
using GirlVideo.Views;
using System;
using Xamarin.Forms.Platform.Android;
using Android.Widget;
[assembly: Xamarin.Forms.ExportRenderer(typeof(AdmobView), typeof(AdMobViewRenderer))]

namespace GirlVideo.Droid
{
    public class AdMobViewRenderer : ViewRenderer<AdmobView, AdView>
    {
        public AdMobViewRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// Cached native view, so repeated calls to CreateNativeAdControl reuse one banner and ad
        /// request.
        /// </summary>
        AdView adView;
        private AdView CreateNativeAdControl()
        {
            if (adView != null)
                return adView;
            //Create the ad
            adView = new AdView(Context)
            {
                AdSize = AdSize.SmartBanner,
                AdUnitId = Context.Resources.GetString(Resource.String.banner_ad_unit_id),
            };

            //Set the layout
            adView.LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);

            //Create an ad request
            var requestbuilder = new AdRequest.Builder();
            // Requests from the listed test devices get test ads.
            requestbuilder.AddTestDevice("TEST_DEVICE_ID_1");

            //Optional
            requestbuilder.AddTestDevice("TEST_DEVICE_ID_2");

            //Start loading the ad
            adView.LoadAd(requestbuilder.Build());

            //Return the native view.
            return adView;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<AdmobView> e)
        {
            base.OnElementChanged(e);
            
            // Control stays null only until SetNativeControl runs, so a later element change keeps
            // the existing banner.
            if (Control == null )
            {
                CreateNativeAdControl();
                SetNativeControl(adView);
            }
        }
    }
}
