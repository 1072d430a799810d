/*
 * Puts each count and prize pair in its own label from the data array instead of joining them with
 * newlines. It blanks the unused labels and sets the grid to lay them out as roughly two equal
 * columns. Parsing, sprite setup and payoutIndexOffset come from the base class. Its jackpot path
 * always writes the jackpot row into a data label and enables prizeJackpot, so that label must be
 * assigned.
 */
using UnityEngine;
using System;

public class PaytableSpriteGroup : PaytableSprite 
{
    #region Editor fields
    [SerializeField]
    protected UIGrid grid;

    [SerializeField]
    protected UILabel[] data = new UILabel[0];

    #endregion
    #region Unity API
    #endregion
    #region Public methods
    protected override void SetSymbolData(float multiplier = 1)
    {
        if (!SlotsEngine.Instance.machine.payoutData.ContainsKey(symbolName))
        {
            // A symbol missing from payoutData returns before any label is written or cleared, so
            // the earlier text stays.
            return;
        }

        int[] payouts = SlotsEngine.Instance.machine.payoutData[symbolName];

        countString = string.Empty;
        prizeString = string.Empty;

        string multiplied = (multiplier > 1) ? "[fffc00]" : "[2BE915]";

        // i counts the labels filled so far and becomes the remainder passed to
        // ClearRemainingLabels.
        int i = 0;

        switch (payoutOrder)
        {
            case E_PAYOUT_ORDER.DESCENDING:
                for (int j = payouts.Length - 1; j >= 0; j--)
                {
                    if (payouts[j] > 0)
                    {
                        // Example with offset 2, payouts[3] = 20 and multiplier 1: the label shows
                        // 5 in white, a space, then 20 in the normal prize color.
                        countString = "[ffffff]" + (j + payoutIndexOffset) + "[-]";
                        prizeString = " " + multiplied + ((payouts[j] * multiplier) + "[-]");

                        data[i].text = countString + prizeString;
                        i++;
                    }
                }
                break;

            case E_PAYOUT_ORDER.ASCENDING:
                for (int j = 0; j < payouts.Length; j++)
                {
                    if (payouts[j] > 0)
                    {
                        countString = "[ffffff]" + (j + payoutIndexOffset) + "[-]";
                        prizeString = " " + multiplied + ((payouts[j] * multiplier) + "[-]");

                        data[i].text = countString + prizeString;
                        i++;
                    }
                }
                break;
        }

        ClearRemainingLabels(i);

        NGUITools.SetLayer(gameObject, gameObject.layer);
    }

    protected override void SetSymbolDataJP()
    {
        countString = string.Empty;
        prizeString = string.Empty;

        int i = 0;
        
        // j starts at Count, so the jackpot row comes first, followed by positive payouts from the
        // highest index down. For example, Count 3 gives row 4 with the jackpot, then 3, 2 and 1
        // where their payouts are positive.
        for (int j = SlotsEngine.Instance.jackpotPayoutData.Count; j >= 0; j--)
        {
            if (j < SlotsEngine.Instance.jackpotPayoutData.Count)
            {
                if (SlotsEngine.Instance.jackpotPayoutData[j] > 0)
                {
                    countString = "[ffffff]" + (j + 1) + "[-]";
                    prizeString = " [2BE915]" + SlotsEngine.Instance.jackpotPayoutData[j] + "[-]";

                    data[i].text = countString + prizeString;
                    i++;
                }
            }
            else
            {
                countString = "[ffffff]" + (j + 1) + "[-]";

                // The Mega Reel only needs one fruit per reel in the pull to qualify for the prizes 
                if(LevelManager.CurrentLevel.machineType == SlotMachine.MachineType.TheFruit)
                    countString = "[ffffff]" + SlotsEngine.Instance.machine.numberOfReels + "[-]";

                // On Pits the jackpot row's count is fixed at 2.
                if (LevelManager.CurrentLevel.machineType == SlotMachine.MachineType.Pits)
                    countString = "[ffffff]2[-]";

                // The jackpot row's data label gets only the count. The localized Jackpot word
                // goes into prizeJackpot.
                prizeString = string.Empty;

                prizeJackpot.text = "[fcff00]" + Localization.Localize("Jackpot", "Jackpot") + "[-]";
                prizeJackpot.enabled = true;

                data[i].text = countString + prizeString;
                i++;
            }
        }

        ClearRemainingLabels(i);

        NGUITools.SetLayer(gameObject, gameObject.layer);
    }

    /// <summary>
    /// remainder is the number of labels filled. Labels from that index on are emptied. maxPerLine
    /// becomes half of remainder rounded up, so 5 rows give 3 per line and 4 rows give 2.
    /// </summary>
    protected void ClearRemainingLabels(int remainder)
    {
        for (int i = remainder; i < data.Length; i++)
        {
            data[i].text = string.Empty;
        }

        // table data is divided in half - technically splitting in half using mathf.round will cause every remainder to hit the second column first
        // using ceil(remainder of 4 cells = 2 each) will cause sequencial lists to jump columns but pull evenly
        grid.maxPerLine = Mathf.CeilToInt(remainder / 2f);
        grid.repositionNow = true;
    }
    #endregion
}
