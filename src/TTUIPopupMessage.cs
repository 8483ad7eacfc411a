using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup with a title and a subtitle shown on its two labels.
/// </summary>
public class TTUIPopupMessage : MonoBehaviour {
	public Text titleLabel;
	public Text subTitleLabel;

	public string title {
		get { return titleLabel.text; }
		set { titleLabel.text = value; }
	}

	public string subTitle {
		get { return subTitleLabel.text; }
		set { subTitleLabel.text = value; }
	}
}
