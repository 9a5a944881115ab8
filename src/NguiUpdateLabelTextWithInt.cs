/*
 * Shows an FSM int as text in the UILabel on the owner-default GameObject, once on entry or again
 * every frame when everyFrame is set.
 */
using HutongGames.PlayMaker;


[ActionCategory("NGUI")]
[Tooltip("Updates the text in an NGUI Label")]
public class NguiUpdateLabelTextWithInt : FsmStateAction
{
	[RequiredField]
	[Tooltip("NGUI Label to update")]
	public FsmOwnerDefault NguiLabel;
	
	[UIHint(UIHint.Variable)]
	[RequiredField]
	[Tooltip("New text for NGUI Label")]
	public FsmInt newValue;
	
	[Tooltip("When true, runs on every frame")]
	public bool everyFrame;

	private UILabel NLabel;
	private string LastString = string.Empty;
	
	public override void Reset()
	{
		NguiLabel = null;
		newValue = null;
		everyFrame = false;
	}

	public override void OnEnter()
	{
		DoUpdateLabel();
		if(!everyFrame)
		{
			Finish();
		}
	}
	
	public override void OnUpdate()
	{
		DoUpdateLabel();
	}
	
	void DoUpdateLabel()
	{
		// Skips the update without error when the target, its UILabel or the int variable is
		// missing; OnEnter still finishes when everyFrame is false.
		if ((NguiLabel == null) || (this.newValue == null)) return;
		
		UnityEngine.GameObject target = this.Fsm.GetOwnerDefaultTarget(this.NguiLabel);
		if (target == null) return;
		// The component is looked up again on every call, so a replaced UILabel is picked up.
		this.NLabel = target.GetComponent<UILabel>();
		if (NLabel == null) return;

		if(newValue != null)
		{
			NLabel.text = newValue.Value.ToString ();
			LastString = newValue.Value.ToString ();
		}
	}
}
