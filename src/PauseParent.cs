/*
 * Base for the pause panel: extends SettingP with a grid and an empty setGrip hook.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseParent :SettingP
{
	public int y;

	public GridLayoutGroup grid;



	protected virtual void setGrip ()
	{

	}
}
