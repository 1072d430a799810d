/*
 * Shows one focus section: a header, a symbol sprite, and either a detail text or the payout
 * group.
 */
using UnityEngine;

public class PaytableFocusedItem : MonoBehaviour
{
    [SerializeField]
    private PaytableSprite paytableSprite;

    [SerializeField]
    private UILabel detailLabel;

    [SerializeField]
    private UILabel headerLabel;

    [SerializeField]
    private GameObject payoutGroup;

    #region Public methods

    public void SetInfo(string symbol, string details, string header)
    {
        // Null or empty details show the payout group and hide the detail label. Non-empty details
        // do the opposite. The sprite always uses multiplier 1.
        bool detailsEmpty = string.IsNullOrEmpty(details);

        NGUITools.SetActiveSelf(payoutGroup, detailsEmpty);
        NGUITools.SetActiveSelf(detailLabel.gameObject, !detailsEmpty);

        detailLabel.text = details;
        headerLabel.text = header;
        paytableSprite.Init(symbol, 1);
    }

    #endregion
}
