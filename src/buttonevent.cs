/*
 * Turns EventSystem pointer callbacks into five UnityEvents that can be assigned in the Inspector.
 * Each interface method is implemented explicitly and forwards to a protected virtual method.
 * Subclasses may override those methods, and the base versions invoke the matching event.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public abstract class buttonevent : MonoBehaviour,IPointerClickHandler,IPointerDownHandler,IPointerEnterHandler,IPointerExitHandler,IPointerUpHandler
{
    public UnityEvent onPointerDown;
    public UnityEvent onPointerUp;
    public UnityEvent onPointerEnter;
    public UnityEvent onPointerClick;
    public UnityEvent onPointerExit; 
    
    
    /// <summary>
    /// An override that skips base.OnPointerClick stops onPointerClick from firing.
    /// </summary>
    protected virtual void OnPointerClick(PointerEventData eventData)
    {
        onPointerClick.Invoke();
    }
    /// <summary>
    /// RemoveAllListeners drops only listeners added in code, not persistent ones set in the
    /// Inspector.
    /// </summary>
    public void ClearEvent()
    {
        onPointerDown.RemoveAllListeners();
        onPointerUp.RemoveAllListeners();
        onPointerEnter.RemoveAllListeners();
        onPointerClick.RemoveAllListeners();
        onPointerExit.RemoveAllListeners();
    }
    protected virtual void OnPointerExit(PointerEventData eventData)
    {
        onPointerExit.Invoke();
    }
    protected virtual void OnPointerEnter(PointerEventData eventData)
    {
        onPointerEnter.Invoke();
    }
    protected virtual void OnPointerUp(PointerEventData eventData)
    {
        onPointerUp.Invoke();
    }
    protected virtual void OnPointerDown(PointerEventData eventData)
    {
        onPointerDown.Invoke();
    }

    /// <summary>
    /// Explicit implementations keep the handlers off the public surface; the EventSystem reaches
    /// them through the interfaces.
    /// </summary>
    void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
    {
        OnPointerClick(eventData);
    }
    void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
    {
        OnPointerDown(eventData);
    }
    void IPointerEnterHandler.OnPointerEnter(PointerEventData eventData)
    {
        OnPointerEnter(eventData);
    }
    void IPointerExitHandler.OnPointerExit(PointerEventData eventData)
    {
        OnPointerExit(eventData);
    }
    void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
    {
        OnPointerUp(eventData);
    }


    
}
