/*
 * Start runs initGame, which calls initguanword, slides keyPanl in, runs keyReady(280) and
 * GameReady, shows the key count and sizes the hint. buykeySet hides the buy-key object while
 * ShareClass.guan is below 16.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GameControl : gameCtroP
{
    public CanvasGroup buykeyCanv;

	// Use this for initialization
	void Start () {
	
		 
        initGame();

    }

	
    protected override void initGame()
    {

		initguanword ();

	// From() tweens from local Y -1460 up to the panel's current position over 0.8 s.
	vkarry.keyPanl.DOLocalMoveY (-1460f, 0.8f).From ().SetEase (Ease.OutBack);

		keyReady (280);

		GameReady ();	

	
		initkeySyNum();//显示钥匙数量

		Mulhint.single.hintpg.GetComponent<hintScal>().size=Vsize;


    }

	protected override void buykeySet (bool flag)
	{


		if (ShareClass.guan < 16) {
			
			buykeyobj.gameObject.SetActive(false);

		} else {
			
			
			buykeyobj.gameObject.SetActive(true);  
			
			// Dimmed to 0.4 when flag is true, full opacity otherwise.
			buykeyCanv.alpha= flag?0.4f:1f;
		
		}
		
	}
}
