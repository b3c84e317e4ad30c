// Stand-in for the EZ GUI controls that the game uses: a text, buttons, a toggle, a slider and a
// progress bar. A control holds the script and the method that it invokes; written from the game's
// callers, not the package's code.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public string text = "";
	public string Text { get { return text; } set { text = value; } }
}

public class AutoSpriteControlBase : MonoBehaviour
{
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke;

	public virtual bool controlIsEnabled { get; set; } = true;

	// The host's tap: the method runs only while the object is active and the control enabled.
	public bool Tap()
	{
		if (!gameObject.active || !enabled || !controlIsEnabled) return false;
		Changed();
		Player.Call(scriptWithMethodToInvoke, methodToInvoke, null);
		return true;
	}

	protected virtual void Changed() { }
}

public class UIButton : AutoSpriteControlBase
{
	public enum CONTROL_STATE { NORMAL, OVER, ACTIVE, DISABLED }

	public CONTROL_STATE controlState;

	public override bool controlIsEnabled
	{
		get { return controlState != CONTROL_STATE.DISABLED; }
		set { controlState = value ? CONTROL_STATE.NORMAL : CONTROL_STATE.DISABLED; }
	}

	public void SetControlState(CONTROL_STATE state) { controlState = state; }
}

public class UIStateToggleBtn : AutoSpriteControlBase
{
	public string[] states = { "On", "Off" };
	public int StateNum;

	public string StateName { get { return states[StateNum]; } }
	public void SetToggleState(string stateName) { StateNum = System.Array.IndexOf(states, stateName); }
	protected override void Changed() { StateNum = (StateNum + 1) % states.Length; }
}

public class UISlider : AutoSpriteControlBase
{
	public float Value;
	public float next;
	protected override void Changed() { Value = next; }
}

public class UIProgressBar : MonoBehaviour
{
	public float Value;
}
