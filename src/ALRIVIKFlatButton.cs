/*
 * UI button that shows its state through its own Image: held means full alpha at
 * scaleOnPressValue, released means alphaDefaultValue at unit scale. Down and up set and clear the
 * hold flag and call ButtonDown or ButtonUp only on a real change, so repeated events fire nothing
 * twice. ButtonHold runs each frame while held. If a subclass sets allowHover, entering and
 * leaving act as down and up.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ALRIVIKFlatButton : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerUpHandler, IPointerExitHandler {
	protected float alphaDefaultValue = 0.25f;
	protected float scaleOnPressValue = 1.3f;

	protected bool isHoldingButton { get { return holdingButton; } }

	private bool holdingButton;
	protected bool allowHover;

	void Start(){
		InitButton ();
		// Runs after InitButton so that subclass changes to the alpha or scale values apply to the
		// first look.
		SetState (false);
	}

	#region IPointerEnterHandler implementation
	public void OnPointerEnter (PointerEventData eventData)
	{
		if (allowHover) {
			OnPointerDown (eventData);
		}
	}
	#endregion

	#region IPointerDownHandler implementation
	public void OnPointerDown (PointerEventData eventData)
	{
		if (!holdingButton) {
			holdingButton = true;
			SetState(true);
			ButtonDown ();
		}
	}
	#endregion

	public void Update(){
		if (holdingButton) {
			ButtonHold ();
		}
	}

	#region IPointerExitHandler implementation
	public void OnPointerExit (PointerEventData eventData)
	{
		if (allowHover) {
			OnPointerUp (eventData);
		}
	}
	#endregion

	#region IPointerUpHandler implementation
	public void OnPointerUp (PointerEventData eventData)
	{
		if (holdingButton) {
			holdingButton = false;
			SetState(false);
			ButtonUp ();
		}
	}
	#endregion

	private void SetState(bool hold){
		Color newColor = image.color;
		Vector2 newScale = image.transform.localScale;

		if (hold) {
			newColor.a = 1;
			newScale = new Vector2(scaleOnPressValue, scaleOnPressValue);
		} else {
			newColor.a = alphaDefaultValue;
			newScale = new Vector2(1,1);
		}

		image.color = newColor;
		image.transform.localScale = newScale;
	}
		
	protected virtual void InitButton(){}
	protected virtual void ButtonDown(){}
	protected virtual void ButtonHold(){}
	protected virtual void ButtonUp(){}

	#region Properties
	private UnityEngine.UI.Image _image;
	protected UnityEngine.UI.Image image{
		get{
			if (!_image) {
				_image = GetComponent<UnityEngine.UI.Image> ();
			}
			return _image;
		}
	}
	#endregion
}
