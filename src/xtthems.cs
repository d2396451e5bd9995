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
        KeyParent[] array = KeyParent.keys.ToArray();
        for (int i = 0; i < array.Length; i++) {
            str += array[i].tvalue;
        }
        this.startReady(this.str);
        int num = this.str.Length * 90;
        this.rect.sizeDelta = new Vector2((float)(75 + num), 170f);
    }

    public override void Texttest(string Tstr) {
        this.str = Tstr;
        this.startReady(this.str);
        int num = this.str.Length * 90;
        this.rect.sizeDelta = new Vector2((float)(75 + num), 170f);
    }

    private void startReady(string str) {
        try {
            for (int i = 0; i < this.now.Count; i++) {
                Transform transform = this.now[i];
                transform.gameObject.SetActive(value: false);
                this.beiy.Add(transform);
            }
            this.now.Clear();
            char[] array = str.ToCharArray();
            int num = array.Length;
            float num2 = -(num - 1) / 2f * 90f;
            Vector3 vector = this.lp;
            vector.x += num2;
            vector.y += 6.3f;
            for (int j = 0; j < num; j++) {
                Transform transform2 = this.get();
                transform2.GetComponent<Image>().sprite = MySprite.GetScenSprite(array[j].ToString());
                transform2.GetComponent<RectTransform>().anchoredPosition = vector;
                vector.x += 90f;
		this.now.Add(transform2);
            }
        } catch (Exception) {
        }
    }

    public override void moveRedy() {
        for (int i = 0; i < this.now.Count; i++) {
            Transform transform = this.now[i];
            transform.SetParent(this.transform);
        }
    }
}
