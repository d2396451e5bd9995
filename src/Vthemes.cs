/*
 * Answer cell that shows a picture instead of a letter. setValue does nothing when type equals the
 * current Vtype. A non-empty str loads its sprite and hides xingpanl, and type picks the tint.
 */
using UnityEngine;
using UnityEngine.UI;

public class Vthemes : ValueParent
{
    public Image valueim;

    void Awake()
    {
        // ValueParent reads fade and vsize for this cell type.
        fade = 0.5f;
        vsize = 190;
        rect = transform.GetComponent<RectTransform>();
    }

    public override void kuanforyd(int n)
    {
        // kuang is shown for any nonzero n and hidden for 0.
        kuang.gameObject.SetActive(n == 0 ? false : true);
    }



    public override void setValue(string str, int type)
    {
        if (Vtype == type)
        {
            return;
        }

        if (str!= string.Empty )
        {
            xingpanl.SetActive(false);    
            valueim.sprite = MySprite.GetScenSprite(str);
        }
        // Type 1 is half transparent, 2 opaque, 3 keeps the current color, and any other type is
        // fully clear.
        if (type == 1)
        {
            valueim.color = new Color(1, 1, 1, 0.5f);
        }
        else if (type == 2)
        {
            valueim.color = Color.white;
        }
        else if (type != 3)
        {
            valueim.color = Color.clear;
        }
        // Type 3 keeps the stored value but is still recorded as Vtype.
        if (type != 3)
        {
            value = str;
        }
        Vtype = type;
    }
}
