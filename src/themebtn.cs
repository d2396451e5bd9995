/*
 * Press-state image. Start matches the BoxCollider2D to the RectTransform size, since OnMouseDown
 * and OnMouseUp need a collider. sp[1] shows while pressed and sp[0] after release.
 */
using UnityEngine;
using UnityEngine.UI;

public class themebtn : MonoBehaviour
{
    public Sprite[] sp;
    public Image im;
    
    void Start()
    {
        BoxCollider2D box = transform.GetComponent<BoxCollider2D>();
        RectTransform rect = transform.GetComponent<RectTransform>();
        box.size = rect.sizeDelta;
    }




    void OnMouseDown()
    {
        im.sprite = sp[1];
    }


    void OnMouseUp()
    {
        im.sprite = sp[0];
    }
}
