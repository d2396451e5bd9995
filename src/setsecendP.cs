/*
 * Settings panel variant whose init shows the help object.
 */
using UnityEngine;
using UnityEngine.UI;

public class setsecendP : SettingP
{
    public GameObject helpobj;
    protected override void init()
    {
        helpobj.SetActive(true);
    }
}
