/*
 * A map that keeps its pins in step with either one bound Place or a bound observable collection
 * of Places. Setting Place shows one pin and zooms close to it. Setting Places subscribes to the
 * collection's changes, and each change removes and adds pins to match the places by Id, then fits
 * the view around all pins. A pin's AutomationId holds its place Id as text and links a pin to its
 * place. Tapping a Places pin's info window opens the place page.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Germany.Data;

namespace Germany.Controls
{
    public class MapView : Map
    {
        #region Place

        public static readonly BindableProperty PlaceProperty =
            BindableProperty.Create(
                propertyName: "Place",
                returnType: typeof(Place),
                declaringType: typeof(MapView));

        public Place Place
        {
            get => (Place)GetValue(PlaceProperty);
            set => SetValue(PlaceProperty, value);
        }

        #endregion

        #region Places

        public static readonly BindableProperty PlacesProperty =
            BindableProperty.Create(
                propertyName: "Places",
                returnType: typeof(ObservableCollection<Place>),
                declaringType: typeof(MapView));

        public ObservableCollection<Place> Places
        {
            get => (ObservableCollection<Place>)GetValue(PlacesProperty);
            set => SetValue(PlacesProperty, value);
        }

        #endregion

        protected override void OnPropertyChanged(string propertyName = null)
        {
            switch (propertyName)
            {
                case nameof(Place):
                    // Every existing pin is cleared first, so only the one pin for the new Place
                    // stays.
                    Pins.Clear();
                    if (Place != null)
                    {
                        Pins.Add(new Pin
                        {
                            AutomationId = $"{Place.Id}",
                            Label = Place.Name,
                            Type = PinType.Place,
                            ClassId = $"{Place.Type}",
                            Position = new Position(Place.Latitude, Place.Longitude)
                        });

                        // Spans 0.005 degrees of latitude and longitude around the place, a close
                        // zoom on one point.
                        MoveToRegion
                        (
                            new MapSpan
                            (
                                new Position(Place.Latitude, Place.Longitude), 0.005, 0.005
                            )
                        );
                    }
                    break;
                case nameof(Places):
                    if (Places != null)
                    {
                        Places.CollectionChanged += OnPlacesCollectionChanged;
                        // Called with null event args right after subscribing, so pins match a
                        // collection that already has items.
                        OnPlacesCollectionChanged(Places, null);
                    }
                    break;
            }

            base.OnPropertyChanged(propertyName);
        }

        protected override void OnPropertyChanging(string propertyName = null)
        {
            // Runs before the value is replaced, so the handler is removed from the old collection
            // and later changes to it no longer move the pins.
            if (propertyName == nameof(Places) && Places != null)
                Places.CollectionChanged -= OnPlacesCollectionChanged;

            base.OnPropertyChanging(propertyName);
        }

        private void OnPlacesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Pins and places are matched by Id text, because AutomationId holds the Id as a
            // string; a duplicate Id in Places makes SingleOrDefault throw.
            foreach (var pin in Pins.Where(pin => Places.SingleOrDefault(place => place.Id.ToString() == pin.AutomationId) == null).ToList())
                Pins.Remove(pin);

            // ToList copies the places first, because Pins is changed inside the loop.
            foreach (var place in Places.Where(place => Pins.SingleOrDefault(pin => pin.AutomationId == place.Id.ToString()) == null).ToList())
            {
                var pin = new Pin
                {
                    AutomationId = $"{place.Id}",
                    Label = place.Name,
                    Type = PinType.Place,
                    ClassId = $"{place.Type}",
                    Position = new Position(place.Latitude, place.Longitude)
                };

                // Only pins built here get the info window handler; the single pin from the Place
                // case has none.
                pin.InfoWindowClicked += OnPinInfoWindowClicked;

                Pins.Add(pin);
            }

            // The view is centered on the mean pin position and sized to the larger of the
            // latitude and longitude ranges. For pins at (50, 8) and (52, 13), the center is (51,
            // 10.5), the ranges are 2 and 5, and both spans are 5 degrees. With no pins,
            // DefaultIfEmpty gives 0 everywhere, so the center is (0, 0) with a span of 0.
            var lat = Pins.Select(pin => pin.Position.Latitude).DefaultIfEmpty(0).Average();
            var lon = Pins.Select(pin => pin.Position.Longitude).DefaultIfEmpty().Average();
            var latDist = Pins.Select(pin => pin.Position.Latitude).DefaultIfEmpty().Max() - Pins.Select(pin => pin.Position.Latitude).DefaultIfEmpty().Min();
            var lonDist = Pins.Select(pin => pin.Position.Longitude).DefaultIfEmpty().Max() - Pins.Select(pin => pin.Position.Longitude).DefaultIfEmpty().Min();
            var dist = Math.Max(latDist, lonDist);

            MoveToRegion
            (
                new MapSpan
                (
                    new Position(lat, lon), dist, dist
                )
            );
        }

        private void OnPinInfoWindowClicked(object sender, PinClickedEventArgs e)
        {
            // Passes the pin's AutomationId, the place Id, as the Id query value that
            // PlaceViewModel reads.
            Shell.Current.GoToAsync($"PlacePage?{nameof(Germany.ViewModels.PlaceViewModel.Id)}=" + (sender as Pin).AutomationId);
        }
    }
}
