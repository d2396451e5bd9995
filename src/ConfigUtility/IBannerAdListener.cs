/*
 * Callbacks a banner ad raises after it loads, fails to load, or is clicked.
 */
using System;

namespace ConfigUtility
{
    public interface IBannerAdListener
    {
        event EventHandler<EventArgs> OnSuccess;
        event EventHandler<EventArgs> OnFailure;
        event EventHandler<EventArgs> OnClick;
    }
}
