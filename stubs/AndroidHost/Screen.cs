// Stand-in for the Android renderers: shows the page on screen as text.
using System.Collections.Generic;
using System.Linq;
using Germany.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace AndroidHost
{
    public static class Screen
    {
        /// <summary>
        /// The page that the shell shows now: creates the current ShellContent's page where Shell
        /// hasn't, as the Android renderer does; Shell then sends the page Appearing.
        /// </summary>
        public static Page Show()
        {
            var shell = Shell.Current;
            ((IShellContentController)shell.CurrentItem.CurrentItem.CurrentItem).GetOrCreateContent();
            return shell.CurrentPage;
        }

        /// <summary>
        /// Draws each item through the view's ItemTemplate (its selector included), with the item as
        /// BindingContext and the view as parent, as the Android renderer does.
        /// </summary>
        public static IEnumerable<View> ItemViews(ItemsView itemsView)
        {
            foreach (var item in itemsView.ItemsSource ?? Enumerable.Empty<object>())
            {
                var template = itemsView.ItemTemplate;
                if (template is DataTemplateSelector selector)
                    template = selector.SelectTemplate(item, itemsView);
                var view = (View)template.CreateContent();
                view.BindingContext = item;
                itemsView.AddLogicalChild(view);
                yield return view;
            }
        }

        public static string Render(Page page)
        {
            var lines = new List<string> { page.Title };
            if (page.ToolbarItems.Count > 0)
                lines.Add(string.Join(" ", page.ToolbarItems.Select(item => $"[{item.Text}]")));
            Draw(page, lines);
            return string.Join("\n", lines);
        }

        static void Draw(Element element, List<string> lines)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            switch (element)
            {
                case Label label:
                    lines.Add(label.Text);
                    break;
                case Button button:
                    lines.Add($"[{button.Text}]");
                    break;
                case SearchBar searchBar:
                    lines.Add($"(search) {(string.IsNullOrEmpty(searchBar.Text) ? searchBar.Placeholder : searchBar.Text)}");
                    break;
                case Image _:
                case ImageButton _:
                    lines.Add("(image)");
                    break;
                case AdsView _:
                    lines.Add("(ad)");
                    break;
                case Map map:
                    if (map.VisibleRegion != null)
                        lines.Add($"(map) {map.VisibleRegion.Center.Latitude}, {map.VisibleRegion.Center.Longitude} across {map.VisibleRegion.LatitudeDegrees}");
                    foreach (var pin in map.Pins)
                        lines.Add($"(pin) {pin.Label} at {pin.Position.Latitude}, {pin.Position.Longitude}");
                    break;
                case ItemsView itemsView:
                    foreach (var view in ItemViews(itemsView))
                        Draw(view, lines);
                    break;
                default:
                    foreach (var child in ((IElementController)element).LogicalChildren)
                        Draw(child, lines);
                    break;
            }
        }
    }
}
