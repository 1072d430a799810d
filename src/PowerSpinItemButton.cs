/*
 * A power-spin item button. Setup switches between a priced purchase state and an owned state
 * based on quantity. A click plays the particle effect only when no purchase is needed.
 */
using UnityEngine;

[RequireComponent(typeof(UIButton))]
public class PowerSpinItemButton : MonoBehaviour
{
    [HideInInspector]
    public string powerUpString;
    [HideInInspector]
    public string packageID;

    public UILabel titleLabel;
    public UISprite icon;
    public UILabel priceLabel;
    public ParticleSystem particleEffect;
    public Transform priceRoot;

    [HideInInspector]
    public bool purchaseNeeded;
    [System.NonSerialized]
    public UIButtonLog button;

    public void Awake()
    {
        // as yields null when no UIButtonLog is present on this object.
        button = this.gameObject.GetComponent(typeof(UIButtonLog)) as UIButtonLog;
    }

    public void SetButtonTitle(string title)
    {
        this.titleLabel.text = title;
    }

    /// <summary>
    /// A quantity of 0 or less sets purchaseNeeded and shows the price with two decimals, for
    /// example "$1.99". A positive quantity clears purchaseNeeded and writes the localized free
    /// text only when price is exactly 0. Any other price leaves the label text as it was.
    /// </summary>
    public void Setup(int quantity, float price)
    {
        if (quantity <= 0)
        {
            if (this.priceRoot != null)
                NGUITools.SetActive(priceRoot.gameObject, true);

            purchaseNeeded = true;
            priceLabel.text = "$" + price.ToString("0.00");
        }
        else
        {
            if (this.priceRoot != null)
                NGUITools.SetActive(priceRoot.gameObject, true);
            purchaseNeeded = false;

            if (price == 0)
            {
                priceLabel.text = Localization.Localize("free!");
            }
        }
    }

    public void OnClick()
    {
        if(particleEffect && this.purchaseNeeded == false)
            particleEffect.Play();
    }
}
