/*
 * Copies the count and prize strings built by the base class into its own count and prize labels.
 * It also shows the anyText label only when the combo ends in ANY.
 */
using UnityEngine;

public class PaytableSpriteCluster : PaytableSprite
{
	#region Editor fields
    [SerializeField]
    protected UILabel count;

    [SerializeField] 
    protected UILabel prize;
    [SerializeField]
    protected UILabel anyText;

    #endregion




    #region Unity API
    #endregion
    #region Public methods
    protected override void OnAnyFlagSet(bool flag)
    {
        if (anyText)
        {
            anyText.enabled = flag;
        }
    }

    /// <summary>
    /// Same sprite mapping as PaytableSprite.SetUpSprites.
    /// </summary>
    protected override void SetUpSprites(string[] symbols)
    {
        if (setSymbols)
        {
            if (findChildSymbolSprites)
            {
                for (int i = 0; i < reelSymbols.Length; i++)
                {
                    if (i < symbols.Length && symbols[i] != "ANY")
                    {
                        reelSymbols[i].SetSprite(symbols[i]);
                    }
                    else
                    {
                        reelSymbols[i].SetSprite(symbols[0]);
                    }
                }
            }
            else if (reelSymbol != null)
            {
                reelSymbol.SetSprite(symbols[0]);
            }
        }
    }

    protected override void SetSymbolData(float multiplier = 1)
	{
        // The labels are filled after the base builds the strings. When the symbol has no payouts,
        // they get whatever strings were left, which on BlazingFactory means the symbol name as
        // prize.
        base.SetSymbolData(multiplier);

        if (count)
        {
            count.text = countString;
        }

        if (prize)
        {
            prize.text = prizeString;
        }

    }

    protected override void SetSymbolDataJP()
	{
        base.SetSymbolDataJP();

        if (count)
        {
            count.text = countString;
        }

        if (prize)
        {
            prize.text = prizeString;
        }
    }
   #endregion
}
