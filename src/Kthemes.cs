/*
 * Picture letter key for the themed level. Setting tvalue loads the sprite with that name, sets tz
 * and calls tiaoz. gaibianzt adds this key's position as an anchor on the shared static guixian
 * path, or removes an anchor, tints the key to match, then refreshes GameScene.single.xText.
 * OnEnable sizes the key and its collider by keynum. lizibof plays the burst that Game2Control
 * triggers as each key shrinks at the end of a level.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Kthemes : KeyParent
{
    string v;
    public Image btn;
    public static GUIBezierPath guixian;

    BoxCollider2D box2d;
    public ParticleSystem[] lizi;

    void Awake()
    {
        // Awake runs before OnEnable, so box2d is ready when OnEnable resizes it.
        box2d = transform.GetComponent<BoxCollider2D>();
    }

    private void OnEnable()
    {
        // With fewer than 7 keys, each key uses scale 0.95 and a 190 collider. From 7 keys up it
        // uses 0.9 and 130, so more keys fit.
        float size = 0.95f;
        float boxsize = 190f;
        if (keynum >= 7)
        {
            size = 0.9f;
            boxsize = 130f;
        }
        transform.localScale = new Vector3(size, size, 1);       
        box2d.size = new Vector2(boxsize, boxsize);
    }

    
    public override string tvalue
    {
        get { return v; }
        set
        {
            v = value;
            btn.sprite = MySprite.GetScenSprite(v);
            tz = true;
            tiaoz();
        }
    }

    public override void gaibianzt(int type)
    {
        if (type == 0)
        {
            // Type 0 removes an anchor and restores white. Any other type adds this key's position
            // and greys it.
            guixian.removeAnchorPoint();
            btn.color = Color.white;
        }
        else
        {
            Vector3 m = transform.localPosition;
            // Only the copy passed to guixian gets z set to -10; the key's own position is
            // unchanged.
            m.z = -10;
            guixian.addAnchorPoint(m);
            btn.color = new Color(0.78431374f, 0.78431374f, 0.78431374f, 0.78431374f);
        }
        GameScene.single.xText.gengxingtext();
    }

    public override void keySetForbuy(bool flag)
    {
        if (flag)
        {
            btn.color = new Color(0.78431374f, 0.78431374f, 0.78431374f, 0.78431374f);
        }
        else
        {
            btn.color = Color.white;
        }
    }



    public override void clear()
    {
        // Each key in keys is reset with type 0, which removes one anchor per key, and only then
        // is the list emptied.
        foreach(Kthemes k in keys)
        {
            k.gaibianzt(0);
        }
        keys.Clear();
    }

    public void lizibof()
    {
        // Indexes lizi[0] and lizi[1], so at least two particle systems must be assigned.
        lizi[0].Play();
        lizi[1].Play();
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundConnect);
    }

}
