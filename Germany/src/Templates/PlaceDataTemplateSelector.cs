/*
 * Chooses the template for each Place in a list, using an Id of 0 to mark an ad slot rather than a
 * real place.
 */
using Germany.Data;
using Xamarin.Forms;

namespace Germany.Templates
{
    public class PlaceDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate PlaceDataTemplate { get; set; }
        public DataTemplate AdsDataTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Every item must be a Place, or the cast throws.
            var place = (Place)item;
            // PlacesViewModel adds Place entries with Id 0 as ad slots, and these get
            // AdsDataTemplate.
            if (place.Id != 0)
                return PlaceDataTemplate;
            else
                return AdsDataTemplate;
        }
    }
}
