/*
 * Hosts a Google Mobile Ads adaptive banner as the native control behind the shared AdsView
 * element. CreateAdView sizes the banner from the screen width and AdsView.Padding, and takes the
 * unit id from AdsId. It paints the element light gray while loading, and an AdsListener clears it
 * to transparent on load. The banner is built once when an element attaches and rebuilt whenever
 * the view is resized after its first layout.
 */
using System;
using Android.Content;
using Android.Gms.Ads;
using Germany.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Math = System.Math;

[assembly: ExportRenderer(typeof(AdsView), typeof(Germany.Droid.Controls.AdsViewRenderer))]


namespace Germany.Droid.Controls
{
    public class AdsViewRenderer : ViewRenderer<AdsView, AdView>
    {
        #region METHODS

        public AdsViewRenderer(Context context) : base(context)
        {
        }

        #endregion

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);

            // The first layout reports zero old dimensions and is skipped. Later resizes, such as
            // rotation, destroy and rebuild the banner because the adaptive size depends on width.
            if (oldw != 0 && oldh != 0)
            {
                Control?.Destroy();
                SetNativeControl(CreateAdView());
            }
        }
        protected override void OnElementChanged(ElementChangedEventArgs<AdsView> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                // Keeps one AdView when a new element is attached to an already-populated
                // renderer.
                if (Control != null)
                {
                    return;
                }
                SetNativeControl(CreateAdView());
            }
        }

        protected AdView CreateAdView()
        {

            // Converts pixels to dp and subtracts the padding, e.g. 1080 px / 2.625 = 411.43,
            // rounded to 411, minus a padding of 10 gives 401 dp.
            AdSize adSize = AdSize.GetCurrentOrientationAnchoredAdaptiveBannerAdSize(Context, Convert.ToInt32(Math.Round(Resources.DisplayMetrics.WidthPixels / Resources.DisplayMetrics.Density)) - Element.Padding);

            AdsListener adsListener = new AdsListener();

            adsListener.OnAdLoadedEvent += (sender, e) =>
            {
                // The ad may finish loading after the element is detached.
                if (Element != null)
                {
                    this.Element.BackgroundColor = Color.Transparent;
                }
            };

            AdView adView = new AdView(Context)
            {
                AdSize = adSize,
                AdUnitId = Element.AdsId,
                LayoutParameters = new Android.Widget.LinearLayout.LayoutParams(Android.Views.ViewGroup.LayoutParams.MatchParent, Android.Views.ViewGroup.LayoutParams.MatchParent),
                AdListener = adsListener,
            };
            AdRequest request = new AdRequest.Builder().Build();
            adView.LoadAd(request);
            // Reserves the banner's height before the ad arrives, so the layout does not jump.
            adView.SetMinimumHeight(adSize.GetHeightInPixels(Context));
            // Placeholder colour shown until the load callback sets it transparent.
            Element.BackgroundColor = Color.LightGray;
            return adView;

        }
    }

}
