/*
 * Lets the player drag a sprite button along a slider bar and turns its position into a donation
 * amount shown in a UI text. A mouse press starts a drag only when a 3D raycast hits an object
 * named DonationSliderButton. While the button is held, Update moves and clamps the button, then
 * works out its fraction of the bar's width. UpdateDonationButton uses that fraction to pick one
 * of four sprites, and UpdateDonationText uses it to show a whole-dollar amount. Releasing the
 * mouse ends the drag.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class controllerDonationSlider : MonoBehaviour
{
    public GameObject sliderButton;
    public GameObject sliderEmpty;
    public GameObject sliderFilled;
    public List<Sprite> sliderButtons = new List<Sprite>();

    public Text sliderDonateText;
    public string donationText = "4.00";
    public float initialDonation = 4f;
    public float relativeDonation = 2.5f;

    /// <summary>
    /// Full world width of the filled bar, read once in Start.
    /// </summary>
    float sliderXBound;

    bool canDrag;

    /// <summary>
    /// World-space gap between the button and the cursor at drag start, so the button keeps its
    /// place relative to the cursor. Mouse y is always fed as 0, so adding the offset also keeps
    /// the button at its starting height.
    /// </summary>
    private Vector3 offset;

    float sliderPercent;

    float percentDonation;
    float donationTotal;
    float donationDollar;
    float donationDecimal;

    void Start()
    {
        sliderXBound = sliderFilled.GetComponent<SpriteRenderer>().bounds.size.x;

        sliderDonateText.text = "$" + initialDonation.ToString() + ".00";
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit[] raycastHits;

            raycastHits = Physics.RaycastAll(Camera.main.ScreenPointToRay(Input.mousePosition), 100f);

            foreach (RaycastHit rcHit in raycastHits)
            {
                if (rcHit.transform.name == "DonationSliderButton")
                {
                    canDrag = true;

                    offset = sliderButton.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, 0f, 0f));
                }
            }
        }

        if (Input.GetMouseButton(0) && canDrag)
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, 0f, 0f);
            Vector3 movePos = Camera.main.ScreenToWorldPoint(mousePos) + offset;

            // The button's centre is held inside the bar, inset on each side by a quarter of the
            // button's half-width.
            if (movePos.x < sliderFilled.GetComponent<SpriteRenderer>().bounds.min.x + (sliderButton.GetComponent<SpriteRenderer>().bounds.extents.x*1/4))
            {
                Debug.Log("too low");

                movePos = new Vector3(sliderFilled.GetComponent<SpriteRenderer>().bounds.min.x + (sliderButton.GetComponent<SpriteRenderer>().bounds.extents.x * 1 / 4), movePos.y, movePos.z);
            }
            else if(movePos.x > sliderFilled.GetComponent<SpriteRenderer>().bounds.max.x - (sliderButton.GetComponent<SpriteRenderer>().bounds.extents.x * 1 / 4))
            {
                Debug.Log("too high");

                movePos = new Vector3(sliderFilled.GetComponent<SpriteRenderer>().bounds.max.x - (sliderButton.GetComponent<SpriteRenderer>().bounds.extents.x * 1 / 4), movePos.y, movePos.z);
            }

            sliderButton.transform.position = movePos;

            // Fraction of the bar measured from its left edge: a button 1.5 units right of the
            // left edge on a 3-unit bar gives 0.5.
            sliderPercent = (movePos.x - sliderFilled.GetComponent<SpriteRenderer>().bounds.min.x)/sliderFilled.GetComponent<SpriteRenderer>().bounds.size.x;

            UpdateDonationButton();
            UpdateDonationText();
        }

        if (Input.GetMouseButtonUp(0))
        {
            canDrag = false;
        }
    }

    void UpdateDonationButton()
    {
        // Needs at least four sprites. Fractions below 0.25, 0.5 and 0.75 pick indices 0 to 2, and
        // anything higher picks 3.
        if(sliderPercent < 0.25)
        {
            sliderButton.GetComponent<SpriteRenderer>().sprite = sliderButtons[0];
        }
        else if(sliderPercent < 0.5)
        {
            sliderButton.GetComponent<SpriteRenderer>().sprite = sliderButtons[1];
        }
        else if (sliderPercent < 0.75)
        {
            sliderButton.GetComponent<SpriteRenderer>().sprite = sliderButtons[2];
        }
        else
        {
            sliderButton.GetComponent<SpriteRenderer>().sprite = sliderButtons[3];
        }
    }

    void UpdateDonationText()
    {
        Debug.Log("S: " + sliderPercent.ToString());

        percentDonation = sliderPercent;

        // A fraction of 0.6 gives 4 + 2.5 × 0.6 = 5.5, which is floored to 5 and shown as $5.00.
        // Cents are always dropped from the text.
        donationTotal = initialDonation + (relativeDonation) * percentDonation;

        donationDollar = Mathf.Floor(donationTotal);
        donationDecimal = donationTotal % 1f;

        donationText = "$" + donationDollar.ToString() + ".00";

        Debug.Log("D: " + donationText);

        sliderDonateText.text = donationText;
    }
}
