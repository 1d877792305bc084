/*
 * Relays the Google Mobile Ads load callback to a settable handler, so a renderer can react when a
 * banner finishes loading.
 */
using System;
using Android.Gms.Ads;

namespace Germany.Droid.Controls
{
    public class AdsListener : AdListener
    {

        #region EVENTS                                                                                                                        

        public EventHandler OnAdLoadedEvent { get; set; }

        #endregion


        #region METHODS

        public override void OnAdLoaded()
        {
            base.OnAdLoaded();
            // Passes null as event args; subscribers get only the listener as sender.
            OnAdLoadedEvent?.Invoke(this, null);
        }

        #endregion
    }
}
