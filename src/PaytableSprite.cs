/*
 * Builds one paytable entry from a combo string such as "A:B:ANY" split on ':'. Init resolves
 * which symbol's payouts to show, sets the reel symbol sprites and builds newline-joined count and
 * prize strings from the engine's payout table. Init can run from Start, from OnEnable, or from a
 * page that passes a multiplier. It calls OnAnyFlagSet, SetUpSprites and SetPayoutData in that
 * order. Subclasses override these hooks and the data builders to put the strings into labels. A
 * resolved name of "jp" takes the jackpot path instead of the payout table.
 */
using LANLERIX;
using UnityEngine;

public class PaytableSprite : MonoBehaviour 
{
	#region helper enums
	 protected enum E_PAYOUT_ORDER
	{
		ASCENDING, // counting up
		DESCENDING // counting down
	}
	
	#endregion
	#region Editor fields
   [SerializeField]
    protected ReelSymbol reelSymbol;

    [SerializeField]
    protected UILabel prizeJackpot;

    [SerializeField]
    protected bool findChildSymbolSprites;

    [SerializeField]
    protected bool reInitializeOnEnable;

    /// <summary>
    /// Filled in Awake only when findChildSymbolSprites is set, and SetUpSprites reads it only
    /// under the same flag.
    /// </summary>
    protected ReelSymbol[] reelSymbols;

    [SerializeField]
    protected E_PAYOUT_ORDER payoutOrder = E_PAYOUT_ORDER.DESCENDING;

    [SerializeField]
    protected bool initalizeOnStart = true;

    [SerializeField]
    protected bool setSymbols = true;

    [SerializeField]
    public string symbolName = string.Empty;

    /// <summary>
    /// The base class only builds these strings. Subclasses copy them into their labels.
    /// </summary>
    protected string countString = string.Empty;
    protected string prizeString = string.Empty;

	#endregion
	
	#region Unity API
	protected virtual void Awake()
    {
        if (findChildSymbolSprites)
        {
            reelSymbols = GetComponentsInChildren<ReelSymbol>();
        }

        if (prizeJackpot)
        {
            // The jackpot label starts hidden. PaytableSpriteGroup's jackpot path enables it.
            prizeJackpot.enabled = false;
        }
    }
	
	protected virtual void Start()
	{
		if (initalizeOnStart)
		{
            Init(symbolName);
        }
	}

    protected virtual void OnEnable()
    {
        if (reInitializeOnEnable)
        {
            Init(symbolName);
        }
    }

    #endregion

    #region Public methods

    public virtual void Init(string symbol, float multiplier = 1)
    {

        // A null or empty symbol leaves all state as it was.
        if (string.IsNullOrEmpty(symbol))
        {
            return;
        }

        if (symbolName != symbol)
        {
            symbolName = symbol;
        }

        string[] combo = SymbolPayoutParsed(symbolName);

        // For "A:B:ANY", isAny is true and offset is 2, so the name comes from "B", the entry
        // before ANY. "A:B" also resolves to "B". "A:ANY" resolves to "A", and a single entry is
        // used as is.
        bool isAny = combo[combo.Length - 1] == "ANY";

        int offset = (isAny) ? 2 : 1;

        OnAnyFlagSet(isAny);

        // symbolName is overwritten with the resolved name, which then keys payoutData. Later
        // Init(symbolName) calls from Start or OnEnable parse this resolved name, not the original
        // combo.
        symbolName = GetSpriteNameFromRank((combo.Length > 1) ? combo[combo.Length - offset] : combo[0]);
        
        SetUpSprites(combo);
        SetPayoutData(multiplier);
    }

    #endregion

    #region Protected methods
    protected virtual void OnAnyFlagSet(bool flag) { }

    protected string[] SymbolPayoutParsed(string symbol)
    {
        return symbol.Split(':');
    }

    protected virtual string GetSpriteNameFromRank(string symbol)
    {
        // "highest", in any case, maps to the last entry of lineSymbols on
        // SlotsEngine.Instance.machine.
        if (symbol.ToLower() == "highest")
        {
            return SlotsEngine.Instance.machine.lineSymbols[SlotsEngine.Instance.machine.lineSymbols.Count - 1];
        }
        else
        {
            return symbol;
        }
        
    }

    protected virtual void SetUpSprites(string[] symbols)
    {
        if (setSymbols)
        {
            if (findChildSymbolSprites)
            {
                for (int i = 0; i < reelSymbols.Length; i++)
                {
                    // Child sprites take the combo entries in order; an "ANY" entry and any extra
                    // children show the first entry.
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
                // Without child sprites, the single reelSymbol shows the first combo entry.
                reelSymbol.SetSprite(symbols[0]);
            }
        }
    }

    protected void SetPayoutData(float multiplier = 1)
    {
        // Only the exact name "jp" uses jackpotPayoutData. Every other name uses the machine's
        // payoutData.
        if (symbolName == "jp")
        {
            SetSymbolDataJP();
        }
        else
        {
            SetSymbolData(multiplier);
        }
    }

    protected virtual void SetSymbolData(float multiplier = 1)
    {
        // A symbol missing from payoutData leaves countString and prizeString as they were. On
        // BlazingFactory the prize string becomes the symbol name itself.
        if (!SlotsEngine.Instance.machine.payoutData.ContainsKey(symbolName))
        {
            if(LevelManager.CurrentLevel.machineType == SlotMachine.MachineType.BlazingFactory)
                prizeString = symbolName;

            return;
        }

        int[] payouts = SlotsEngine.Instance.machine.payoutData[symbolName];

        countString = string.Empty;
        prizeString = string.Empty;

        string addition = string.Empty;

        // NGUI color tags. A multiplier above 1 picks a different color from the normal one, and
        // every prize is closed with [-].
        string multiplied = (multiplier > 1) ? "[fffc00]" : "[2BE915]";

        switch (payoutOrder)
        {
            case E_PAYOUT_ORDER.DESCENDING:
                // Example with payouts {0,0,5,20}, offset 2 and multiplier 1. i=3 adds count 5 and
                // prize 20, then i=2 adds count 4 and prize 5. Zero entries add nothing. ASCENDING
                // gives the same rows in reverse order.
                for (int i = payouts.Length -1; i >= 0; i--)
                {
                    if (payouts[i] > 0)
                    {
                        countString += addition + (i + payoutIndexOffset);
                        prizeString += addition + multiplied + ((payouts[i] * multiplier) + "[-]");

                        // addition starts empty, so only rows after the first get a newline in
                        // front.
                        addition = "\n";
                    }
                }
                break;

            case E_PAYOUT_ORDER.ASCENDING:
                for (int i = 0; i < payouts.Length; i++)
                {
                    if (payouts[i] > 0)
                    {
                        countString += addition + (i + payoutIndexOffset);
                        prizeString += addition + multiplied + ((payouts[i] * multiplier) + "[-]");

                        addition = "\n";
                    }
                }
                break;
        }
        // Sets this object's current layer again on itself and its children.
        NGUITools.SetLayer(gameObject, gameObject.layer);
    }

    /// <summary>
    /// Added to a payout array index to get the symbol count that index stands for. On the four
    /// listed machine types index 0 means count 1, and elsewhere it means count 2.
    /// </summary>
    protected int payoutIndexOffset
    {
        // what we really want to know is if the machine has an auto-removed/collapsed blank space in the index
        // for instance, in MeltyReels a lucky cookie fortune count always has atleast 3, so there's no blank index option in payoutData
        get
        {
            if (LevelManager.CurrentLevel.machineType == SlotMachine.MachineType.MeltyReels ||
                LevelManager.CurrentLevel.machineType == SlotMachine.MachineType.TheFruit ||
                LevelManager.CurrentLevel.machineType == SlotMachine.MachineType.DoubleDiamond ||
                LevelManager.CurrentLevel.machineType == SlotMachine.MachineType.Pits)
            {
                return 1;
            }
            else
            {
                return 2;
            }
        }
    }

    protected virtual void SetSymbolDataJP()
    {
        countString = string.Empty;
        prizeString = string.Empty;

        string addition = string.Empty;
        string multiplied = string.Empty;

        // The loop starts one past the last index. That first pass, i == Count, adds count Count+1
        // with the localized Jackpot text, but only when there is no prizeJackpot label. Positive
        // payouts then follow from the highest index down. For example, with Count 3 the counts
        // are 4, 3, 2, 1.
        for (int i = SlotsEngine.Instance.jackpotPayoutData.Count; i >= 0; i--)
        {
            if (i < SlotsEngine.Instance.jackpotPayoutData.Count)
            {
                if (SlotsEngine.Instance.jackpotPayoutData[i] > 0)
                {
                    countString += addition + (i + 1);
                    // On TheFruit and Pits each positive entry replaces the whole count string
                    // with the reel count or "2".
                    if (LevelManager.CurrentLevel.machineType == SlotMachine.MachineType.TheFruit)
                        countString = SlotsEngine.Instance.machine.numberOfReels.ToString();

                    if (LevelManager.CurrentLevel.machineType == SlotMachine.MachineType.Pits)
                        countString = "2";

                    prizeString += multiplied + ("[2BE915]" + SlotsEngine.Instance.jackpotPayoutData[i] + "[-]");

                    // multiplied is used here as the prize separator. After the first row it is
                    // set so that later prizes start on a new line.
                    addition = multiplied = "\n";
                }
            }
            else
            {
                countString += addition + (i + 1);

                if (!prizeJackpot)
                {
                    prizeString += Localization.Localize("Jackpot", "Jackpot");
                    multiplied = "\n";
                }
                addition = "\n";
            }
        }
        NGUITools.SetLayer(gameObject, gameObject.layer);
    }
    #endregion
}
