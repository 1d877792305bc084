/*
 * Turns each Forms map pin into an Android marker with the pin's position, label and address,
 * choosing its icon from the pin's ClassId and scaling bundled pin drawables to a fixed physical
 * size.
 */
using Android.Content;
using Android.Gms.Maps.Model;
using Android.Graphics;
using System;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Maps.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Germany.Controls.MapView), typeof(Germany.Droid.Controls.MapViewRenderer))]

namespace Germany.Droid.Controls
{
    public class MapViewRenderer : MapRenderer
    {
        #region METHODS

        public MapViewRenderer(Context context) : base(context)
        {
        }

        protected override MarkerOptions CreateMarker(Pin pin)
        {
            var marker = new MarkerOptions();
            marker.SetPosition(new LatLng(pin.Position.Latitude, pin.Position.Longitude));
            marker.SetTitle(pin.Label);
            // The address becomes the snippet shown under the title in the marker's info window.
            marker.SetSnippet(pin.Address);
            // A null ClassId converts to 0, so it gets the large pin; non-numeric text throws.
            switch (Convert.ToInt32(pin.ClassId))
            {
                case 0:
                    marker.SetIcon(CreateScaledBitmapDescriptor(Resource.Drawable.ic_map_pin));
                    break;
                case 1:
                    marker.SetIcon(CreateScaledBitmapDescriptor(Resource.Drawable.ic_map_pinmini));
                    break;
                // Any other number, negatives included, gets the stock marker.
                default:
                    marker.SetIcon(BitmapDescriptorFactory.DefaultMarker());
                    break;
            }
            return marker;
        }


        /// <summary>
        /// Both drawables end up about 0.56 cm wide and 0.67 cm tall whatever their pixel size,
        /// because the target size comes from the screen's dpi; filtering is off.
        /// </summary>
        protected BitmapDescriptor CreateScaledBitmapDescriptor(int id)
        {
            // Xdpi / 2.54 is pixels per centimetre. At Xdpi 420 that is 165.35, giving width
            // 165.35/1.2/1.5 ≈ 92 and height 165.35/1.5 ≈ 110.
            return (BitmapDescriptorFactory.FromBitmap(Bitmap.CreateScaledBitmap(BitmapFactory.DecodeResource(
                Resources, id), Convert.ToInt32(Resources.DisplayMetrics.Xdpi / 2.54f / 1.2f / 1.5f), Convert.ToInt32(Resources.DisplayMetrics.Xdpi / 2.54f / 1.5f), false)));
        }

        #endregion
    }
}
