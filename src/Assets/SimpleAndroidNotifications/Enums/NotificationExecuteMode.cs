/*
 * Scheduling modes for Android notifications, ordered from inexact to exact and allowed while the
 * device is idle.
 */
namespace Assets.SimpleAndroidNotifications.Enums
{
    public enum NotificationExecuteMode
    {
        Inexact = 0,
        Exact = 1,
        ExactAndAllowWhileIdle = 2
    }
}
