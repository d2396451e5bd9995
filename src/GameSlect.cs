/*
 * Forwards each UI button to the matching method on GameScene.single; shuffle plays the shuffle
 * sound before forwarding.
 */
using UnityEngine;

public class GameSlect : MonoBehaviour {
	
	public void shuffle()
	{

		PlaySound.Psound.playsound (PlaySound.SoundEnum.SoundShuffle);

		GameScene.single.shuffle ();


	}


	public void nextbtn()
	{


		GameScene.single.nextbtn ();

		
	}

	public void testbtn()
	{

		GameScene.single.testbtn ();


	}


	public void hintbtn()
	{


		GameScene.single.hintbtn ();

	}

	public void pausebtn()
	{

		
		GameScene.single.Pausebtn ();	


	}




	public void Buykeybtn()
	{
		GameScene.single.buykeybtn ();

	}



}
