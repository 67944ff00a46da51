/*
 * Lays out main-menu UI images relative to their parent's size, once in Start and again every
 * frame in Update so they follow the parent when it resizes. Every element is anchored and pivoted
 * at the parent's center. In Start, objects named VCR, DonationSlider and DonationButton get a
 * position and size scaled from a tenth of the parent size, and other objects sit at the center.
 * In Update, toggleAspectRatio chooses between aspect-preserving fitting through the Image and
 * AspectRatioFitter and plain stretching to the parent size.
 */
using UnityEngine;
using UnityEngine.UI;

public class initializeMainMenu : MonoBehaviour
{
	private RectTransform currentRectTransform;
	private Vector2 scaledVector;
	private Image currentImage;
	private AspectRatioFitter currentARF;
	/// <summary>
	/// Read every frame; when true, VCR is laid out again, other non-donation elements fit with
	/// preserved aspect, and the donation elements keep their last layout.
	/// </summary>
	public bool toggleAspectRatio = true;
	// Use this for initialization
	void Start()
	{
		currentRectTransform = GetComponent<RectTransform>();

		currentRectTransform.anchorMin = new Vector3(0.5f, 0.5f);
		currentRectTransform.anchorMax = new Vector3(0.5f, 0.5f);
		currentRectTransform.pivot = new Vector3(0.5f, 0.5f);
		
		if(name == "VCR")
		{
			// For a 1000 x 500 parent the tenth is 100 x 50, so VCR sits at (-150, 0) from center
			// and is 650 x 50.
			scaledVector = transform.parent.GetComponent<RectTransform>().sizeDelta;
			scaledVector.x *= 0.1f;
			scaledVector.y *= 0.1f;
			currentRectTransform.pivot = new Vector3(0.5f, 0.5f);

			currentRectTransform.anchoredPosition3D = new Vector3(-scaledVector.x * 1.5f, -scaledVector.y * 0.0f, 0f);
			scaledVector.x *= 6.5f;
			currentRectTransform.sizeDelta = scaledVector;
		}
		else if(name == "DonationSlider")
		{
			scaledVector = transform.parent.GetComponent<RectTransform>().sizeDelta;
			scaledVector.x *= 0.1f;
			scaledVector.y *= 0.1f;
			currentRectTransform.pivot = new Vector3(0.5f, 0.5f);

			// With the same 1000 x 500 parent the slider sits at (250, -50) and is 150 x 50; the
			// button below uses a y factor of 2, giving (250, -100).
			currentRectTransform.anchoredPosition3D = new Vector3(scaledVector.x * 2.5f, -scaledVector.y * 1.0f, 0f);
			scaledVector.x *= 1.5f;
			currentRectTransform.sizeDelta = scaledVector;
		}
		else if(name == "DonationButton")
		{
			scaledVector = transform.parent.GetComponent<RectTransform>().sizeDelta;
			scaledVector.x *= 0.1f;
			scaledVector.y *= 0.1f;
			currentRectTransform.pivot = new Vector3(0.5f, 0.5f);

			currentRectTransform.anchoredPosition3D = new Vector3(scaledVector.x * 2.5f, -scaledVector.y * 2f, 0f);
			scaledVector.x *= 1.5f;
			currentRectTransform.sizeDelta = scaledVector;
		}
		else
		{
			currentRectTransform.anchoredPosition3D = new Vector3(0, 0, 0);
		}

		// Update uses both components every frame, so the object needs an Image and an
		// AspectRatioFitter.
		currentImage = GetComponent<Image>();
		currentARF = GetComponent<AspectRatioFitter>();
	}

	// Update is called once per frame
	void Update()
	{
		//use this method when you're trying to figure out which resolutions to use
		if(toggleAspectRatio)
		{
			currentImage.preserveAspect = true;
			currentARF.aspectMode = AspectRatioFitter.AspectMode.FitInParent;

			// In this branch DonationSlider and DonationButton are left where Start or an earlier
			// frame placed them.
			if(name == "VCR")
			{
				scaledVector = transform.parent.GetComponent<RectTransform>().sizeDelta;
				scaledVector.x *= 0.1f;
				scaledVector.y *= 0.1f;
				currentRectTransform.pivot = new Vector3(0.5f, 0.5f);

				currentRectTransform.anchoredPosition3D = new Vector3(-scaledVector.x * 1.5f, -scaledVector.y * 0.0f, 0f);
				scaledVector.x *= 6.5f;
				currentRectTransform.sizeDelta = scaledVector;
			}
			else if(name != "DonationSlider" && name != "DonationButton")
			{
				currentRectTransform.sizeDelta = transform.parent.GetComponent<RectTransform>().sizeDelta;
			}
		}
		else if(name == "DonationSlider")
		{
			scaledVector = transform.parent.GetComponent<RectTransform>().sizeDelta;
			scaledVector.x *= 0.1f;
			scaledVector.y *= 0.1f;
			currentRectTransform.pivot = new Vector3(0.5f, 0.5f);

			currentRectTransform.anchoredPosition3D = new Vector3(scaledVector.x * 2.5f, -scaledVector.y * 1f, 0f);
			scaledVector.x *= 1.5f;
			currentRectTransform.sizeDelta = scaledVector;
		}
		else if(name == "DonationButton")
		{
			scaledVector = transform.parent.GetComponent<RectTransform>().sizeDelta;
			scaledVector.x *= 0.1f;
			scaledVector.y *= 0.1f;
			currentRectTransform.pivot = new Vector3(0.5f, 0.5f);

			currentRectTransform.anchoredPosition3D = new Vector3(scaledVector.x * 2.5f, -scaledVector.y * 2f, 0f);
			scaledVector.x *= 1.5f;
			currentRectTransform.sizeDelta = scaledVector;
		}
		else
		{
			// VCR also reaches this branch when toggleAspectRatio is false, so it then takes the
			// full parent size at its last position.
			currentImage.preserveAspect = false;
			currentARF.aspectMode = AspectRatioFitter.AspectMode.None;
			currentRectTransform.sizeDelta = transform.parent.GetComponent<RectTransform>().sizeDelta;
		}
	}
}
