/*
 * Runs the attached SearchBar's SearchCommand on every text change, passing the new text, so a
 * search happens as the user types rather than only on submit.
 */
using Xamarin.Forms;

namespace Germany.Behaviors
{
    public class TextChangedBehavior : Behavior<SearchBar>
    {
        protected override void OnAttachedTo(SearchBar bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.TextChanged += Bindable_TextChanged;
        }

        protected override void OnDetachingFrom(SearchBar bindable)
        {
            base.OnDetachingFrom(bindable);
            // Unsubscribing on detach stops the SearchBar from holding this behavior's handler
            // after removal.
            bindable.TextChanged -= Bindable_TextChanged;
        }

        /// <summary>
        /// SearchCommand is null-checked, so a SearchBar with no command bound ignores typing.
        /// </summary>
        private void Bindable_TextChanged(object sender, TextChangedEventArgs e)
        {
            (sender as SearchBar).SearchCommand?.Execute(e.NewTextValue);
        }
    }
}
