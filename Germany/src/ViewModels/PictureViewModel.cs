/*
 * Loads one picture by the Id passed as a Shell query value.
 */
using System;
using Xamarin.Forms;

namespace Germany.ViewModels
{
    [QueryProperty(nameof(Id), nameof(Id))]
    public class PictureViewModel : BaseViewModel
    {
        public Data.Picture Picture { get; set; }

        public string Id
        {
            set
            {
                // The query value arrives as a string and is converted to an int key.
                Picture = Database.Get<Data.Picture>(Convert.ToInt32(value));
                // Picture is an auto-property, so the change is announced here by hand.
                OnPropertyChanged(nameof(Picture));
            }
        }
    }
}
