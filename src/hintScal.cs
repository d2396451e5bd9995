/*
 * Hint effect of the classic level (the themed one is themeHint): spins twice and grows to the grid
 * cell size over half a second; a classic cell is 100 wide at scale 1. GameControl sets size on the
 * hint prefab (Mulhint.hintpg) for each level.
 */
using UnityEngine;
using DG.Tweening;

public class hintScal : MonoBehaviour
{
    public float size;

    void Start()
    {
        transform.DOScale(size / 100, 0.5f);
        transform.DOLocalRotate(new Vector3(0, 0, -720), 0.5f, RotateMode.FastBeyond360);
    }
}
