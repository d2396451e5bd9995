/*
 * Button that opens FbSavepanl in mode 0 when pressed; on Start and on every ShareClass.FbbtnEvent
 * it hides its own GameObject, and it unsubscribes from that event when destroyed.
 */
using UnityEngine;
using static PlaySound;
using DG.Tweening;
using UnityEngine.SceneManagement;
using AdsManager;
using Tiles;

public class Fbbtn : MonoBehaviour {
    public RectTransform spe;

    private void Start() {
        p = spe.anchoredPosition;
        ShareClass.FbbtnEvent += ShareClass_FbbtnEvent;
        this.btnPosition();
    }

    private void ShareClass_FbbtnEvent() {
        this.btnPosition();
    }

    Vector2 p;
    public int newPy;
    private void btnPosition() {
        
        this.gameObject.SetActive(false);
    }

    public void fbbtn() {
        FbSavepanl.open(0);
    }

    private void OnDestroy() {
        ShareClass.FbbtnEvent -= ShareClass_FbbtnEvent;
    }
}
