/*
 * Animated reward button. A looping DOTween sequence pulses Diamondbtnim and slides guan from
 * Startposition to endposition. Pressing and disabling tint the button with the colors in c. The
 * enable setter, Down/Up and the zhepanlEvent handler all pause or restart that one sequence and
 * show or hide lizi. Together, the enabled state and the visibility of ShareClass.zhepanl decide
 * whether the animation runs. Awake builds the sequence and subscribes, and OnDestroy
 * unsubscribes and kills the sequence.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Diamondbtn : buttonevent
{
    private bool _enable=true;
    public Image Diamondbtnim;
    public Image panl;

    public GameObject lizi;
    /// <summary>
    /// setType uses c[n]: n 1 (pressed) takes the 200/255 grey and n 2 (disabled) the 150/255
    /// grey. n 0 sets white directly.
    /// </summary>
    public Color[] c = {new Color(1f,1f,1f,1f),new Color(200/255f, 200/255f, 200/255f,1f),
        new Color(150/255f,150/255f,150/255f,1f) };
    public Vector3 Startposition;
    public Vector3 endposition;
    public Transform guan;
    public float delay;
   
    public float finishtime;
    public float scaletime = 0.1f;
    Sequence myse;
        public bool enable
    {
        get
        {
            return _enable;
        }
        set
        {
            // Order matters here. setType does nothing while enable is false, so when enabling,
            // _enable is set first. When disabling, setType(2) runs while the button is still
            // enabled, so the grey tint and the pause take effect before _enable is cleared.
            if (value)
            {
                _enable = value;
                setType(0);
            }
            else
            {
                setType(2);
                _enable = value;
            }
            // lizi stays hidden while zhepanl is shown, whatever the new value is.
            if (ShareClass.zhepanl.activeSelf)
            {
                lizi.SetActive(false);
            }
            else
            {
                lizi.SetActive(value);
            }
            // myse is null only until Awake has built it. It stays paused while zhepanl is shown.
            if (myse != null)
            {
                if (!value || ShareClass.zhepanl.activeSelf)
                {
                    myse.Pause();
                }
                else
                {
                    myse.Restart();
                }
            }
        }
    }

    

    private void Awake()
    {
        ShareClass.zhepanlEvent += zhenpset;
        dongh();
        // Applies the current zhepanl state straight away instead of waiting for the event.
        zhenpset(ShareClass.zhepanl.activeSelf);
    }

    void zhenpset(bool flag)
    {
        // A disabled button ignores zhepanl changes. Re-enabling runs the setter, which sets lizi
        // again.
        if (enable)
        {
            lizi.SetActive(!flag);
            if (flag)
            {
                myse.Pause();
            }
            else
            {
                myse.Restart();
            }
        }
    }



    public void Down()
    {
        setType(1);
    }
    public void Up()
    {
        setType(0);
    }

    /// <summary>
    /// Does nothing while the button is disabled. n 0 restarts the animation and resets both images
    /// to white. Any other n pauses the animation and applies tint c[n].
    /// </summary>
    void setType(int n)
    {
        if (enable)
        {
            if (n == 0)
            {
                myse.Restart();
                panl.color = Color.white;
                Diamondbtnim.color = Color.white;
            }
            else
            {
                myse.Pause();
                panl.color = c[n];
                Diamondbtnim.color = c[n];
            }
        }
    }

    void dongh()
    {
        // A second call only restarts the sequence that already exists.
        if (myse != null)
        {
            myse.Restart();
        }
        else
        {
            myse = DOTween.Sequence();
            guan.localPosition = Startposition;
            Transform dia = Diamondbtnim.transform;
            dia.localScale = Vector3.one;
            // Each loop waits delay, scales the image up to 1.2 and back over scaletime each, then
            // moves guan over finishtime and snaps it back to Startposition.
            myse.AppendInterval(delay);
            myse.Append(dia.DOScale(1.2f, scaletime));
            myse.Append(dia.transform.DOScale(1, scaletime));
            myse.Append(guan.DOLocalMove(endposition, finishtime).OnComplete(() =>
            {
                guan.localPosition = Startposition;
            }));
            // SetLoops(-1) repeats the sequence forever. OnPause resets the scale and position, so
            // a paused button always rests in its start pose.
            myse.SetLoops(-1, LoopType.Restart).OnPause(() =>
            {
                dia.localScale = Vector3.one;
                guan.localPosition = Startposition;
            });
            // A button that is already disabled when Awake builds the sequence starts paused.
            if (!enable)
            {
                myse.Pause();
            }
        }
    }

    private void OnDisable()
    {
        myse.Pause();
    }

    void OnDestroy()
    {
        ShareClass.zhepanlEvent -= zhenpset;
        myse.Kill();
    }
    


}
