/*
 * Base class for popups. It creates them from preloaded prefabs under the shared overlay, animates
 * them in and out, and tracks open ones in two static stacks: popups in nowList and prefab names
 * in tcNamelist. Subclasses push themselves through nowPopup in OnEnable, and closing scales to
 * zero and then runs the overridable callback. Disabling removes the popup and, when clearflag is
 * set, destroys it and pops its name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class tanchuang : MonoBehaviour
{
    public bool clearflag = true;
    private bool isdestroy;
    private static List<tanchuang> nowList=new List<tanchuang>();
    private static List<string> tcNamelist = new List<string>();
    public static string tcName
    {
        get
        {
            int n = tcNamelist.Count;
            if (n > 0)
                return tcNamelist[n - 1];
            return null;
        }
        set
        {
            // Assigning null pops the newest name and needs the list to be non-empty; any other
            // value is pushed.
            if (value == null)
            {
                int n = tcNamelist.Count - 1;
                tcNamelist.RemoveAt(n);
            }
            else
                tcNamelist.Add(value);
        }
    }
    public static tanchuang getfotName(string name) {
        tanchuang tt = null;
        int n = tcNamelist.Count;
        // Returns the popup at the same index as the first matching name, which relies on both
        // lists staying in step.
        for (int i = 0; i < n; i++) {
            if (tcNamelist [i].Equals (name)) {
                tt = nowList [i];
                break;
            }
        }
        return tt;
    }
    public static tanchuang nowPopup
    {
        get
        {
            int n = nowList.Count;
            if (n > 0)
                return nowList[n - 1];
            return null;
        }
        set
        {
            nowList.Add(value);
        }
    }
    public virtual void tyback() { }
    public static bool ishaveNowPopup()
    {
        if (nowList.Count > 0)
        {
            return true;
        }
        return false;
    }
    public static void CreatPrefabsForName(string name, float delay = 0f,bool appaction=true) {
        tcName = name;
        Transform prefabs = PreLoading.instance.gettranForname (name);
        ShareClass.zhepanlset (true);
        Transform tran = Instantiate (prefabs, ShareClass.zhepanl.transform);
        tran.localPosition = Vector2.zero;
        if (appaction)
        {
            tran.localScale = Vector2.zero;
            appearAction(tran, delay);
        }
        else
        {
            tran.localScale = Vector2.one;
            tran.gameObject.SetActive(true);
        }
    }
    protected static void appearAction(Transform tran, float delay = 0)
    {
        tran.localScale = Vector3.zero;
        // Grows from 0 to full size in 0.3 s with an overshoot, after delay seconds.
        tran.DOScale(1, 0.3f).SetEase(Ease.OutBack).SetDelay(delay);
    }
    protected void backAction()
    {
        backAction(transform);
    }
    protected void backAction(Transform tran, float delay = 0)
    {
        // callback runs only after the 0.3 s shrink, plus delay, has finished.
        tran.DOScale(0, 0.3f).OnComplete(callback).SetDelay(delay);
    }
    protected virtual void callback()
    {

    }
    void OnDisable()
    {
        nowList.Remove(this);
        // isdestroy makes the destroy and the name pop happen once, even if OnDisable runs again
        // during destruction.
        if (clearflag && !isdestroy) {
            isdestroy = true;
            Destroy(gameObject);
            tcName = null;
        }
    }
}
