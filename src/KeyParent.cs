/*
 * A letter key. Static state is shared by all keys: press (a drag is in progress), keys (the
 * current selection in order) and buykey (remaining-use mode). panduan adds the key when pressed
 * or dragged onto, and drops the last key when the drag returns to the one before it. The
 * rectposition setter places the key the first time, then animates later moves through startActor.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Collections;
using cross.model;

public class KeyParent : MonoBehaviour
{
	public static int keynum=0;

	public static bool press=false;

	public static List<KeyParent> keys=new List<KeyParent> ();

	protected bool tz;

	public bool hasvalue;

	public RectTransform Rect;

	Vector2 lastV;

	public Text NumInGameT;

	public static bool buykey=false;

	int _numinG;

	public virtual string tvalue { get; set; }

    public Image yinimage;

    Sequence yinsequence;

    public bool huacflag = false;

    /// <summary>
    /// The label updates only in buykey mode; at zero it is hidden and keySetForbuy(true) is
    /// called.
    /// </summary>
    public int NuminG {
		get {
			return _numinG;
		}
		set {
			_numinG = value;
			if (buykey) {
				
				if (_numinG == 0) {
					NumInGameT.transform.parent.localScale = Vector2.zero;
					keySetForbuy (true);
				}
				else
					NumInGameT.text = value.ToString ();
			}
		}
	}

	/// <summary>
	/// When btnf is true, the label pulses if the count is not zero; otherwise it is shown or
	/// hidden. If flag is true, the count is applied again through the setter.
	/// </summary>
	public void keyNumSet(bool flag,bool btnf= false)
	{
		Transform parent = NumInGameT.transform.parent;
		if (btnf) {
			if (_numinG != 0) {
				Sequence seq = DOTween.Sequence ();
				seq.Append (parent.DOScale (1.3f, 0.3f));
				seq.Append (parent.DOScale (1, 0.1f));
			}
		} else {
			parent.localScale = flag ? Vector2.one : Vector2.zero;
		}
		if (flag) {
			NuminG = _numinG;
		}
	}

	public virtual void keySetForbuy(bool flag)
	{
	}

	void OnMouseDown ()
    {
		press = true;
		panduan ();
	}

	void OnMouseEnter ()
    {
		if (press) {
			panduan ();
		}
	}


    public void panduan()
    {
        if (!huacflag) {
            if (ShareClass.zhepanl.activeSelf || ShareClass.Epanlf) {
                clear();
                return;
            }
        }

        // In buykey mode, a key whose count is used up cannot be selected.
        if (buykey && _numinG == 0) {
            return;
        }
        int keyCount = keys.Count;
        // The sound steps one enum value per letter already selected, so the pitch rises with the
        // selection.
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundLetter1 + keyCount);

        // Going back: re-entering B in the selection A,B,C removes C and resets it.
        if (keyCount > 1 && keys[keyCount- 2] == this) {
            KeyParent tkp = keys[(keyCount - 1)];
            keys.RemoveAt(keyCount - 1);
            tkp.transform.localScale = Vector3.one;
            tkp.gaibianzt(0);
        } else {
            // A key already in the selection is ignored, so a letter cannot be used twice.
            if (keys.Contains(this)) {
                return;
            } else {
                if (keyCount == 0) {
                    tishi.single.oncomplete();
                    
                } 
                keys.Add(this);
                gaibianzt(1);
            }
        }
        return;
	}

	public virtual void gaibianzt (int type)
	{
	}

	public Vector2 rectposition {
		set {
			if (hasvalue) {
				// A move in progress is stopped and the key snaps to its last target before the
				// new curve starts.
				StopCoroutine ("startActor");
				Rect.anchoredPosition = lastV;
				StartCoroutine ("startActor", value);
				lastV = value;
			}
			else
			{
				hasvalue = true;
				Rect.anchoredPosition = value;
				lastV = value;
				gameObject.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Runs two 0.3 s quadratic Bézier curves with control point (p.y + p.x/2, -p.x + p.y/2): from
	/// the current spot in to the origin while spinning and shrinking, then out to the target while
	/// restoring scale. p=(100,0) gives control (50,-100). t is clamped to 0.3, so the last frame
	/// lands exactly.
	/// </summary>
	IEnumerator startActor (Vector2 position)
	{

        transform.DOLocalRotate(new Vector3(0, 0, -360), 0.3f, RotateMode.FastBeyond360);
		transform.DOScale (new Vector3 (0.75f,0.75f,1f), 0.3f);
		Vector2 p = Rect.anchoredPosition;
		float r =1f;
		Vector2 p1 = new Vector2 (p.y/r+p.x/2, -p.x/r+p.y/2);
		float t = 0;
		float time = 0;

        while (true)
        {
            t += Time.deltaTime;
            if (t > 0.3f)
            {
                t = 0.3f;
            }
            time = t / 0.3f;
            Vector2 pos1 = Vector2.Lerp(p, p1, time);
            Vector2 pos2 = Vector2.Lerp(p1, Vector2.zero, time);
            Vector2 pos3 = Vector2.Lerp(pos1, pos2, time);
            Rect.anchoredPosition = pos3;
            yield return null;
            if (t == 0.3f)
            {
                Rect.anchoredPosition = Vector2.zero;
                break;
            }
        }
        yield return new WaitForSeconds(0.1f);
        transform.DOLocalRotate(new Vector3(0, 0, 360), 0.3f, RotateMode.FastBeyond360);
		transform.DOScale (Vector3.one, 0.3f);
		p = position;
		p1 = new Vector2 (p.y/r+p.x/2, -p.x/r+p.y/2);
		t = 0;

        while (true)
        {
            t += Time.deltaTime;
            if (t > 0.3f)
            {
                t = 0.3f;
            }
            time = t / 0.3f;
            Vector2 pos1 = Vector2.Lerp(Vector2.zero, p1, time);
            Vector2 pos2 = Vector2.Lerp(p1, p, time);
            Vector2 pos3 = Vector2.Lerp(pos1, pos2, time);
            transform.localPosition = pos3;
            yield return null;
            if (t == 0.3f)
            {
                Rect.anchoredPosition= position;
                tiaoz();
                break;
            }
        }
    }

	/// <summary>
	/// When tz is set, tilts the key to a random angle from -10 to 9. If Theme is not 0, the count
	/// label turns the opposite way.
	/// </summary>
	protected void tiaoz ()
	{
		if (tz) {
			int r = Random.Range (-10, 10);
			transform.DOLocalRotate (new Vector3 (0, 0, r), 0.2f).SetEase(Ease.Linear);
			if (ShareClass.Theme != 0) {
				NumInGameT.transform.parent.DOLocalRotate (new Vector3 (0, 0, -r), 0.2f).SetEase(Ease.Linear);
			}
		}
	}

    public virtual void clear(){}

    /// <summary>
    /// Fades the glow in a loop between 0.5 and 1 each second. The old sequence is killed first so
    /// loops do not pile up.
    /// </summary>
    public void yingactive(bool flag)
    {
        
        if (flag)
        {
            
            yinimage.gameObject.SetActive(true);
            yinimage.color = new Color(1, 1, 1, 0.5f);
            yinsequence.Kill();
            yinsequence = DOTween.Sequence();
            yinsequence.Append(yinimage.DOFade(1, 1));
            yinsequence.Append(yinimage.DOFade(0.5f, 1));
            yinsequence.SetLoops(-1);
        }
        else
        {
            yinimage.gameObject.SetActive(false);
            yinsequence.Kill();
        }
    }
}
