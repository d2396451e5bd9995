using UnityEngine;

namespace valnoVex
{
    /// <summary>
    /// A component of which one lives for the whole game: made on first use and kept across scenes
    /// </summary>
    public class SingletonMono<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T _instance;

        public static T Instance
        {
            get
            {
                if (null == _instance)
                {
                    GameObject obj = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(obj);
                    _instance = obj.AddComponent<T>();
                }
                return _instance;
            }
        }
    }
}
