/*
 * Animated help panel that shows how to trace a word. The first four characters of the localized
 * "HelpWord" become sprites on the key, value and value2 images. Actor then loops forever, moving
 * the hand shou across them. As the hand reaches each stop, vp grows to reveal the next letter and
 * xian, a GUIBezierPath, gains an anchor so its line follows the hand. After the last stop the
 * letters, line and vp are cleared and the hand is reset for the next pass.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Language;
using CanvasArea;
using GridGenerator;
using static PlaySound;
using Tool;

public class theme_help : helpParent {
    public RectTransform vp;
    public GameObject[] value;
    public Transform[] key;
    public Image[] value2;
    public GUIBezierPath xian;
    // Start is called before the first frame update
    void Start() {
        // The string must have at least four characters, since the loop below reads chars[0] to
        // chars[3].
        string str = LanguageService.Instance.GetStringByKey("HelpWord", string.Empty);
        char[] chars = str.ToCharArray();

        SpriteScriptableObject sso = null;
        bool scen = true;
        // Outside the "Game2" scene, letters come from the "Sprite/key" asset; inside it, from
        // MySprite.GetScenSprite.
        if (ShareClass.scen != "Game2") {
            sso = Resources.Load<SpriteScriptableObject>("Sprite/key");
            scen = false;
            sso.Init();
        }

        for (int i = 0; i < 4; i++) {
            Sprite s;
            if (scen) {
                s = MySprite.GetScenSprite(chars[i].ToString());
            } else {
                s = sso.nameSpriteDir[chars[i].ToString()];
            }
            key[i].GetComponent<Image>().sprite = s;
            value[i].GetComponent<Image>().sprite = s;
            value2[i].sprite = s;
        }

        StartCoroutine(Actor());
    }

    IEnumerator Actor() {
        // pending makes each stop's reveal run once per move, since OnUpdate fires on every frame
        // of the tween.
        bool pending = true;
        int tempoint;
        yield return new WaitForSeconds(0.3f);
        while (true) {
            shou.gameObject.SetActive(true);
            pending = true;
            shou.DOLocalMoveX(-150, 1).OnUpdate(() => {
                tempoint = (int)shou.anchoredPosition.x;
                // Truncation toward zero makes any x in (-151, -150] count as arrival.
                if (tempoint == -150) {
                    if (pending) {
                        pending = false;
                        vp.gameObject.SetActive(true);
                        vp.sizeDelta = new Vector2(50, 100);
                        value[0].SetActive(true);
                        // Adding straight to the list does not redraw; the updateLastAnchorPoint
                        // call below does. With one point it appends a second, and from then on
                        // the last point follows the hand.
                        xian.anchorPointsList.Add(shou.localPosition);
                    }
                }
                if (!pending) {
                    xian.updateLastAnchorPoint(shou.localPosition);
                }
            });
            yield return new WaitForSeconds(1);
            pending = true;
            shou.DOLocalMoveX(150, 1).OnUpdate(() => {
                tempoint = (int)shou.anchoredPosition.x;
                if (tempoint > 148) {
                    if (pending) {
                        pending = false;
                        vp.sizeDelta = new Vector2(130, 100);
                        value[1].SetActive(true);
                        // The new point becomes the moving end, leaving the previous end fixed
                        // near the corner as a bend in the curve.
                        xian.anchorPointsList.Add(shou.localPosition);
                    }
                }
                xian.updateLastAnchorPoint(shou.localPosition);
            });
            yield return new WaitForSeconds(1);
            pending = true;
            shou.DOLocalMove(new Vector3(0, 150), 1).OnUpdate(() => {
                tempoint = (int)shou.anchoredPosition.y;
                if (tempoint > 148) {
                    if (pending) {
                        pending = false;
                        vp.sizeDelta = new Vector2(210, 100);
                        value[2].SetActive(true);
                        xian.anchorPointsList.Add(shou.localPosition);
                    }
                }
                xian.updateLastAnchorPoint(shou.localPosition);
            });
            yield return new WaitForSeconds(1);
            pending = true;
            // The last move adds no anchor, so the third segment just stretches with the hand down
            // to y = -150.
            shou.DOLocalMoveY(-150, 0.5f).OnUpdate(() => {
                tempoint = (int)shou.anchoredPosition.y;
                if (tempoint < -148) {
                    if (pending) {
                        pending = false;
                        vp.sizeDelta = new Vector2(290, 100);
                        value[3].SetActive(true);
                    }
                }
                xian.updateLastAnchorPoint(shou.localPosition);
            });
            yield return new WaitForSeconds(2);
            for (int i = 0; i < 4; i++) {
                value[i].SetActive(false);
            }
            xian.cleanAllAnchorPoints();
            vp.gameObject.SetActive(false);
            // The hand returns to its start position before the two-second pause and the next
            // pass.
            shou.anchoredPosition = new Vector2(-350, 0);
            yield return new WaitForSeconds(2);
        }
     }

}
