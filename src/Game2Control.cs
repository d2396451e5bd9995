/*
 * Sets up the themed level screen on top of gameCtroP. Start loads the "key" scene sprites, then
 * initGame prepares the level words, keys, game state and key count, and hands Vsize to themeHint.
 * huaciYd can open only on level 0 and only when no "huaciyd" preference is stored. BeforSuccess
 * shrinks each key in turn, with its particle burst, before calling success, and buykeySet
 * switches zheimobj and its text by level number.
 */
using cross.control;
using cross.model;
using cross.view;
using DG.Tweening;
using Subway.Helper;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Game2Control : gameCtroP
{
    public GameObject zheimobj;
    public GameObject keybuyTextobj;
    public Sprite buykeySpr;
    

    void Start()
    {
        MySprite.initScenSprite("key");
        initGame();
    }



    protected override void initGame()
    {
        initguanword();
        keyReady(260);
        GameReady();
        initkeySyNum();
        // themeHint reads this static size in its own Start, so it has to be set before any hint
        // object is created.
        themeHint.size = Vsize;

        // Any latest level above zero returns here, so huaciYd is only considered on level 0.
        if (cross.model.LevelManager.GetLatestLevel()>0)
        {
            return;
        }

        if (!PlayerPrefs.HasKey("huaciyd"))
        {
            huaciYd.Open();
        }

    }



    protected override void BeforSuccess()
    {
        Sequence se = DOTween.Sequence();
        for (int i = 0; i < keylist.Count; i++)
        {
            // Each callback needs its own copy of i; capturing i itself would give every callback
            // keylist.Count after the loop.
            int index = i;
            se.Append(keylist[i].transform.DOScale(0, 0.1f).OnComplete(() =>
            {
                Kthemes key = (Kthemes)keylist[index];
                key.lizibof();
            }));
        }
        // Waits 0.6 s after the last key shrinks so the last particle burst can play before
        // success runs.
        se.AppendInterval(0.6f);
        se.OnComplete(() =>
        {
            success(false);

        });

    }

    protected override void buykeySet(bool flag)
    {
        zheimobj.SetActive(flag);
        // Below guan 16 the text stays hidden and the Image keeps its sprite; from 16 on,
        // zheimobj's Image gets buykeySpr and the text is shown.
        if (ShareClass.guan < 16)
        {
            keybuyTextobj.gameObject.SetActive(false);
        }
        else
        {
            Image keybtn = zheimobj.GetComponent<Image>();
            keybtn.sprite = buykeySpr;
            keybuyTextobj.gameObject.SetActive(true);
        }
    }


}
