/*
 * Pools the letter cells (ValueParent) and keys (KeyParent). Getvbtn and Getkbtn reuse the oldest
 * pooled object or instantiate a prefab under the hidden panel, and clearV and clearK reset and
 * return them. Awake publishes the instance as single for other scripts.
 */
using UnityEngine;
using System.Collections.Generic;
public class valueKeyarry : MonoBehaviour {
    public Transform valuePanl;//隐藏的值传填
    public Transform keyPanl;//隐藏的K传填
    public Transform Keybtn;
    public Transform Valuebtn;
    public static valueKeyarry single;
    private List<KeyParent> keylist = new List<KeyParent>();
    private List<ValueParent> Valuelist = new List<ValueParent>();
    void Awake() {
        single = this;
    }
    public ValueParent Getvbtn() {
        ValueParent value;
        if (Valuelist.Count == 0) {
            Transform tran = Instantiate(Valuebtn);
            tran.SetParent(valuePanl);
            tran.localScale = Vector2.one;
            // New cells start at z -10. Pooled cells are reactivated and reset through Init
            // instead.
            tran.localPosition = new Vector3(0, 0, -10f);
            value = tran.GetComponent<ValueParent>();
        } else {
            value = Valuelist[0];
            value.gameObject.SetActive(true);
            Valuelist.RemoveAt(0);
            value.Init();
        }
        return value;
    }
    public KeyParent Getkbtn() {
        KeyParent key;
        if (keylist.Count == 0) {
            Transform tran = Instantiate(Keybtn);
            tran.SetParent(keyPanl);
            tran.localScale = Vector2.one;
            tran.localPosition = Vector3.zero;
            key = tran.GetComponent<KeyParent>();
        } else {
            key = keylist[0];
            key.keySetForbuy(false);
            keylist.RemoveAt(0);
        }
        return key;
    }
    //工具之间舍回池子中
    public void clearK(KeyParent k) {
        // Keys have no duplicate check, so each key must be returned only once.
        k.hasvalue = false;
        k.gameObject.SetActive(false);
        k.transform.localEulerAngles = Vector3.zero;
        keylist.Add(k);
    }
    public void clearV(ValueParent v) {
        // CrossValue can put one cell in several words, so the same cell may come back twice. This
        // check keeps it to one pool entry.
        if (Valuelist.Contains(v))
            return;
        v.gameObject.SetActive(false);
        v.xingpanl.SetActive(false);
        v.setValue(string.Empty, 0);
        Valuelist.Add(v);
    }

}
