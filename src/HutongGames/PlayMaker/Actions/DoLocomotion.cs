/*
 * A PlayMaker state action that feeds its speed and angle values into a Locomotion object built
 * around the target's Animator. OnEnter resolves the target, caches the Animator, creates the
 * Locomotion and applies the values once. It finishes then unless everyFrame is set, in which case
 * OnUpdate reapplies them each frame.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Animator")]
	[Tooltip("Bridge for the Locomotion system.")]
	public class DoLocomotion : FsmStateAction
	{
		[RequiredField]
		[CheckForComponent(typeof(Animator))]
		[Tooltip("The target. An Animator component is required")]
		public FsmOwnerDefault gameObject;

		[Tooltip("The speed value")]
		public FsmFloat speed;

		[Tooltip("Optional: The angle value")]
		public FsmFloat angle;

		[Tooltip("Repeat every frame. Useful when changing over time.")]
		public bool everyFrame;

		private Animator _animator;
		
		// Caching
		protected Locomotion _locomotion;

		public override void Reset()
		{
			gameObject = null;
			speed = null;
			angle = null;
			everyFrame = true;
		}

		public override void OnEnter()
		{
			// Get the animator component
			GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);
			// A missing target or Animator finishes the action before _locomotion is created,
			// which SetLocomotion needs.
			if (go == null)
			{
				Finish();
				return;
			}
			
			_animator = go.GetComponent<Animator>();
			if(_animator == null)
			{
				Finish();
				return;
			}
			
			// Create the locomotion class
			_locomotion = new Locomotion(_animator);

			// Set the locomotion			
			this.SetLocomotion();

			// To only call this once
			if (!everyFrame)
			{
				Finish();
			}
		}

		public override void OnUpdate()
		{			
			// Set the locomotion			
			this.SetLocomotion();
		}

		public void SetLocomotion()
		{
			_locomotion.Do(speed.Value, angle.Value);
		}
	}
}
