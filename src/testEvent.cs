/*
 * Keeps debug event strings in a static list and, in test mode, mirrors each one to a cheshiEvent
 * panel created at start.
 */
using System.Collections.Generic;
using UnityEngine;

public class testEvent:MonoBehaviour {

    public Transform prb;
    cheshiEvent cs;

    public static List<string> strlist=new List<string>();

    static testEvent single;

    void Start() {
        if(!ShareClass.TestMode) {
            enabled=false;
        }
        Transform p = Instantiate(prb,transform,true);
        p.localScale=Vector3.one;
        p.localPosition=Vector3.zero;
        cs = p.GetComponent<cheshiEvent>();
        // Events logged before Start are replayed as one joined block.
        string str = string.Join("\n",strlist.ToArray());
        single=this;
        cs.setStr(str);
    }

    public static void Gaevent(string str) {
        if(!ShareClass.TestMode)
            return;
        strlist.Add(str);
        // single is set only in Start, so earlier events stay only in strlist.
        if(single!=null)
            single.cs.setStr(str);
    }
}
