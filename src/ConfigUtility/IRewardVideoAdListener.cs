/*
 * Callbacks covering a rewarded video ad's life: load result, show, finishing with a reward, click
 * and dismissal.
 */
using System;

namespace ConfigUtility
{
    public interface IRewardVideoAdListener
    {
        event EventHandler<EventArgs> OnSuccess;
        event EventHandler<EventArgs> OnFailure;
        event EventHandler<EventArgs> OnShow;
        event EventHandler<EventArgs> OnFinishWithReward;
        event EventHandler<EventArgs> OnClick;
        event EventHandler<EventArgs> OnDismiss;
    }
}
