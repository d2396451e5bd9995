using System.Collections;
using UnityEngine;
using valnoVex;

namespace cross.model
{
    /// <summary>
    /// Cloud save of the progress of a player signed in with Facebook. Facebook sign-in is a service
    /// that this build only stands in for, and nobody is ever signed in: there is no data to pull or push.
    /// </summary>
    public class FacebookModel : SingletonMono<FacebookModel>
    {
        public IEnumerator PullData(bool isNewUser)
        {
            Debug.Log("[facebook] no signed-in user: nothing to pull");
            yield break;
        }

        public void SynchronizeData()
        {
            Debug.Log("[facebook] no signed-in user: nothing to synchronize");
        }
    }
}
