/*
 * Caches theme-specific popup prefabs so that popups can be shown without a synchronous load. A
 * lazily created, persistent singleton loads prefabs asynchronously into a name-to-Transform
 * dictionary. There are three groups of names: fixed names, global names added while a feature is
 * active, and scene names dropped when a scene is loaded. init reloads the fixed and global names
 * when the theme group changes, and gettranForname falls back to a synchronous load when a name is
 * not cached.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PreLoading : MonoBehaviour
{
    private static PreLoading _instance;
    private string[] namearr = new string[] { "shangc" };
    private List<string> GlobalandTime = new List<string>();
    private List<string> Scenearr = new List<string>();
    private Dictionary<string, Transform> pretran = new Dictionary<string, Transform>();
    private int theme = -1;

    public static PreLoading instance {
        get {
            if (null == _instance) {
                // The object is kept across scene loads, so the cache and its coroutines outlive
                // scenes.
                GameObject obj = new GameObject("PreLoadobj");
                DontDestroyOnLoad(obj);
                _instance = obj.AddComponent<PreLoading>();
            }
            return _instance;
        }
    }

    public void init() {
        // Themes collapse to two groups. Example: Theme 3 gives 1, so a later change to Theme 5
        // keeps the cache, but a change to 0 clears it and reloads.
        int t = ShareClass.Theme <= 0 ? 0 : 1;
        if (theme != -1) {
            if (t == theme) {
                return;
            } else {
                // Scene names are not reloaded here; they return only through ScenePreAdd.
                pretran.Clear();
                Scenearr.Clear();
            }
        }
        theme = t;
        int length = namearr.Length;
        for (var i = 0; i < length; i++) {
            StartCoroutine(Preloadable(namearr[i]));
        }
        length = GlobalandTime.Count;
        for (var i = 0; i < length; i++) {
            StartCoroutine(Preloadable(GlobalandTime[i]));
        }
    }

    IEnumerator Preloadable(string name) {
        int t = theme;
        ResourceRequest request = Resources.LoadAsync(string.Format("prefabs\\{0}{1}", ShareClass.Theme == 0 ? "old\\" : "theme\\theme_", name));
        yield return request;
        // A load that the theme change or a removal has made stale is dropped.
        if (null != request && t == theme && (System.Array.IndexOf(namearr, name) != -1 || GlobalandTime.Contains(name) || Scenearr.Contains(name))) {
            GameObject prefab = request.asset as GameObject;
            // The entry is stored only when the load finishes; until then gettranForname loads the
            // prefab synchronously.
            pretran[name] = prefab.GetComponent<Transform>();
        }
    }

    /// <summary>
    /// 全局唯一预加载
    /// </summary>
    /// <param name="name"></param>
    public void GlobalandTimeAdd(string name) {
        // Duplicate names are ignored, so each name starts only one load.
        if (GlobalandTime.Contains(name)) {
            return;
        }
        StartCoroutine(Preloadable(name));
        GlobalandTime.Add(name);
    }

    public void GlobalandTimeRemove(string name) {
        GlobalandTime.Remove(name);
        // Drops the cached prefab too, so a later request for this name loads it again.
        pretran.Remove(name);
    }

    /// <summary>
    /// 一级场景预加载添加
    /// </summary>
    /// <param name="name"></param>
    public void ScenePreAdd(string name) {
        // Refreshes the cache for the current theme before adding the scene name.
        init();
        if (Scenearr.Contains(name)) {
            return;
        }
        StartCoroutine(Preloadable(name));
        Scenearr.Add(name);
    }

    public Transform gettranForname(string name) {
        if (pretran.ContainsKey(name)) {
            return pretran[name];
        } else {
            return loadpreforName(name);
        }
    }

    Transform loadpreforName(string name) {
        return Resources.Load<Transform>(string.Format("Prefabs\\{0}{1}", ShareClass.Theme == 0 ? "old\\" : "theme\\Theme_", name));
    }

    public void loadScene(string name) {
        // Scene entries are cleared before the new scene starts, so they never carry over into it.
        SceneClear();
        SceneManager.LoadScene(name);
    }

    public void SceneClear() {
        int length = Scenearr.Count;
        for (var i = 0; i < length; i++) {
            pretran.Remove(Scenearr[i]);
        }
        Scenearr.Clear();
    }
}
