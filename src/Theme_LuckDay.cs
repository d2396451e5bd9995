/*
 * Adds themed visuals to the LuckDay wheel through its override hooks: localized sprites, a
 * pulsing spin button and a spin effect.
 */
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine;
using static PlaySound;


public class Theme_LuckDay : LuckDay {
	public Image spinim;
	public Image quan;
	public Transform guangxiao;
	private Tweener spintween = null;
	SpriteScriptableObject sso;
	protected override void initim()
	{
		// Init runs before the nameSpriteDir lookups below.
		sso = Resources.Load<SpriteScriptableObject>(string.Format("Sprite/{0}", ShareClass.languageNow));;
		sso.Init();
		spinim.sprite = sso.nameSpriteDir[string.Format("spinyun-{0}",ShareClass.languageNow)];
		titleim.sprite = sso.nameSpriteDir[string.Format("daily-{0}-1",ShareClass.languageNow)];
		changebtn (spainbtn);
	}
	void changebtn(Button btn)
	{
		Sprite sprite0 = sso.nameSpriteDir [string.Format ("spin-{0}-0", ShareClass.languageNow)];
		Sprite sprite1 = sso.nameSpriteDir [string.Format ("spin-{0}-1",ShareClass.languageNow)];
		btn.GetComponent<Image> ().sprite = sprite0;
		SpriteState state = new SpriteState ();
		// The normal and highlighted states show the -0 sprite, while pressed and disabled show
		// the -1 sprite.
		state.highlightedSprite = sprite0;
		state.pressedSprite = sprite1;
		state.disabledSprite = sprite1;
		btn.spriteState = state;
	}

	private Tweener tween = null;
	protected override void  zhuanpactive ()
	{
		base.zhuanpactive();
		// Both loops run forever until they are paused. On pause, the image goes transparent and
		// the button returns to full scale.
		spintween = spinim.DOFade (1.0f, 0.6f).SetLoops(-1,LoopType.Yoyo).OnPause(()=> {
			spinim.color = new Color(1,1,1,0);
		});
		tween = spainbtn.transform.DOScale (0.95f, 0.5f).SetLoops(-1,LoopType.Yoyo).OnPause(()=> {
			spainbtn.transform.localScale = Vector3.one;
		}).SetEase(Ease.Linear);
	}
	/// <summary>
	/// zhuanpactive has to run first, because this pauses the tweens it creates.
	/// </summary>
	protected override void Spainaction()
	{
		// sudu stays at 3 for the 3-second glow spin and then returns to 1.
		sudu = 3;
		quan.gameObject.SetActive (true);
		guangxiao.DORotate (new Vector3 (0, 0, -720), 3,RotateMode.FastBeyond360).SetEase (Ease.Linear).OnComplete (() => {
			quan.gameObject.SetActive(false);
			sudu = 1;
		});
		// Six yoyo loops of 0.5s also last 3 seconds, matching the spin, and leave the ring fully
		// white at the end.
		quan.DOFade (0.5f, 0.5f).SetLoops (6, LoopType.Yoyo).OnComplete(()=>{quan.color = Color.white;});
		spintween.Pause ();
		tween.Pause ();
	}
}
