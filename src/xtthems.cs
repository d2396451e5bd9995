/*
 * Shows the letters typed so far as a centred row of tile images. gengxingtext joins the tvalue of
 * every KeyParent in KeyParent.keys, and Texttest takes a given string. Both lay the tiles out
 * with startReady and size rect to 75 plus 90 per letter, so three letters give 345 by 170.
 * startReady hides the current tiles, returns them to the beiy pool and places one tile per
 * character.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Language;
using AdsManager;

public class xtthems : xsTextP {

    public xtthems() {
    }

    public override void gengxingtext() {
        rect.gameObject.SetActive(value: true);
        this.str = string.Empty;
        KeyParent[] keys = KeyParent.keys.ToArray();
        for (int i = 0; i < keys.Length; i++) {
            str += keys[i].tvalue;
        }
        this.startReady(this.str);
        this.rect.sizeDelta = new Vector2(75 + this.str.Length * 90, 170f);
    }

    public override void Texttest(string Tstr) {
        this.str = Tstr;
        this.startReady(this.str);
        this.rect.sizeDelta = new Vector2(75 + this.str.Length * 90, 170f);
    }

    private void startReady(string str) {
        try {
            for (int i = 0; i < this.now.Count; i++) {
                Transform tile = this.now[i];
                tile.gameObject.SetActive(value: false);
                this.beiy.Add(tile);
            }
            this.now.Clear();
            char[] chars = str.ToCharArray();
            int count = chars.Length;
            // Centres the row on lp: with three letters offsetX is -90, so the tiles sit at -90, 0
            // and +90 from lp.x.
            float offsetX = -(count - 1) / 2f * 90f;
            Vector3 pos = this.lp;
            pos.x += offsetX;
            pos.y += 6.3f;
            for (int j = 0; j < count; j++) {
                Transform tile = this.get();
                tile.GetComponent<Image>().sprite = MySprite.GetScenSprite(chars[j].ToString());
                tile.GetComponent<RectTransform>().anchoredPosition = pos;
                pos.x += 90f;
		this.now.Add(tile);
            }
        } catch (Exception) {
        }
    }

    public override void moveRedy() {
        for (int i = 0; i < this.now.Count; i++) {
            Transform tile = this.now[i];
            // SetParent keeps each tile's world position while moving it under this object.
            tile.SetParent(this.transform);
        }
    }
}
