using UnityEngine;

namespace cross.analytice
{
    /// <summary>
    /// Analytics events; this build has no analytics service, so each event is written to the log
    /// </summary>
    public static class AnalyticeManager
    {
        public static void FlurryLog(bool flag, string eventName)
        {
            if (flag)
            {
                Debug.Log("[analytics] " + eventName);
            }
        }

        public static void FlurryLog(bool flag, string eventName, string paramKey, string paramValue)
        {
            if (flag)
            {
                Debug.Log("[analytics] " + eventName + " " + paramKey + "=" + paramValue);
            }
        }

        public static void LogPurchaseCount(int count)
        {
            FlurryLog(true, "purchase_count", "count", count.ToString());
        }

        public static void LogPurchaseItem(string productId)
        {
            FlurryLog(true, "purchase_item", "item", productId);
        }
    }
}
