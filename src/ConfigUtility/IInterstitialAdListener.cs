/*
 * Callbacks covering an interstitial ad's life: load success or failure, then show, click and
 * dismissal.
 */
using System;

namespace ConfigUtility
{
    public interface IInterstitialAdListener
    {
        event EventHandler<EventArgs> OnSuccess;
        event EventHandler<EventArgs> OnFailure;
        event EventHandler<EventArgs> OnShow;
        event EventHandler<EventArgs> OnClick;
        event EventHandler<EventArgs> OnDismiss;
    }
}
