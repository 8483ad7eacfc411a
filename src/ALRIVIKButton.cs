/*
 * Base UI button: pointer down fires the Animator's "Hold" trigger and ButtonDown, pointer up
 * fires "Release" and ButtonUp, and while held ButtonHold runs every physics step. Subclasses
 * override the four empty hooks, and InitButton runs in Start after the Animator is fetched.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ALRIVIKButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

	protected Animator animator;
	protected KeyCode pressKey;
	private bool holdingButton;

	void Start(){
		animator = GetComponent<Animator> ();
		InitButton ();
	}

	public void SetPressKey(KeyCode code){
		pressKey = code;
	}

	#region IPointerDownHandler implementation

	public void OnPointerDown (PointerEventData ped)
	{
		animator.SetTrigger ("Hold");
		holdingButton = true;
		ButtonDown ();
	}

	#endregion

	#region Button Logic

	public void FixedUpdate(){
		if (holdingButton) {
			ButtonHold ();
		}
	}

	#endregion

	#region IPointerUpHandler implementation
	public void OnPointerUp (PointerEventData eventData)
	{
		animator.SetTrigger ("Release");
		holdingButton = false;
		ButtonUp ();
	}
	#endregion
		
	protected virtual void InitButton(){}
	protected virtual void ButtonDown(){}
	protected virtual void ButtonHold(){}
	protected virtual void ButtonUp(){}

}
