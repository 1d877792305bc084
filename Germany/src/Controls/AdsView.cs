/*
 * A view that draws nothing itself and only carries two bindable values: an AdsId string and an
 * integer Padding.
 */
using Xamarin.Forms;

namespace Germany.Controls
{
    public class AdsView : View
    {
        #region AdsId

        /// <summary>
        /// Created with no default value, so AdsId reads as null until it is set or bound.
        /// </summary>
        public static readonly BindableProperty AdsIdProperty =
            BindableProperty.Create(
                propertyName: "AdsId",
                returnType: typeof(string),
                declaringType: typeof(AdsView));

        public string AdsId
        {
            get => (string)GetValue(AdsIdProperty);
            set => SetValue(AdsIdProperty, value);
        }

        #endregion

        #region Padding

        /// <summary>
        /// Created with no default value, so Padding reads as 0 until it is set or bound.
        /// </summary>
        public static readonly BindableProperty PaddingProperty =
            BindableProperty.Create(
                propertyName: "Padding",
                returnType: typeof(int),
                declaringType: typeof(AdsView));

        public int Padding
        {
            get => (int)GetValue(PaddingProperty);
            set => SetValue(PaddingProperty, value);
        }

        #endregion
    }
}
