/*
 * Runs the multiplier wheel popup, where the player spins a wheel to multiply a bound feature win
 * and buys more spins through a store package when none are left. Awake wires the buttons and the
 * static purchase callbacks, and OnEnable builds the wheel once and then calls setupUI, which
 * picks the offered package, fills the labels and shows the spin panel. A spin click asks Economy
 * for the result index and spins the wheel; onPunchComplete then calls onSpinEnd, which multiplies
 * currentAmount, spends a spin and reports the result. spinsCount, unlockPrice and storePackageID
 * are shared across these handlers.
 */
using System; 
using System.Collections;
using System.Collections.Generic; 
using UnityEngine;

public class MultiplierWheelWindow : ConnectionlessPopupSingleton<MultiplierWheelWindow>
{
    public SpinnableWheelManager spinnableWheel;
    public GameObject wheelSpinPopup;
    public GameObject wheelPurchasePopup;
    public GameObject spinButton;
    public GameObject cancelButton;
    public UILabel winAmountText;
    public UILabel purchaseText;
    public UILabel winTypeText;
    public UILabel leftSpinsCounterText;
    public TickUpLabel winAmountCountup;
    public UILabel multiplyYourWinTypeText;
    public UILabel purchaseDescriptionText;
    public UILabel packageCreditsAmountText;
    public UILabel packagePriceText;
    public UILabel multiplyYourText;
    public UILabel featureToMultiplyText;
    public GameObject purchaseButton;
    public GameObject closePurchaseButton;
    public BigWinCollectionDisplay collectionDisplay;
    private bool initialized = false;
    private decimal currentAmount = 0;
    public LightEffects lightEffects;
    public ParticleSystem fallingCoinsEffect;
    /// <summary>
    /// These three describe the package currently offered. calculateUnlockPrice overwrites them,
    /// and handlePurchased compares incoming prices against unlockPrice.
    /// </summary>
    private float unlockPrice = 9.99f;
    private string localPrice = "$9.99";
    private decimal creditsEarned = 20000000;
    /// <summary>
    /// Static callbacks, invoked with the price of a completed purchase or on failure. Each
    /// instance adds its handlers in Awake and removes them in OnDestroy, and the empty delegates
    /// allow invoking with no subscriber.
    /// </summary>
    public static System.Action<float> HandlePurchased = delegate { };
    public static System.Action HandlePurchaseFailed = delegate { };
    public static int priceIndex = 0;
    private string storePackageID;
    /// <summary>
    /// Spins bought but not yet used; a matching purchase raises it and each finished spin lowers
    /// it.
    /// </summary>
    private int spinsCount = 0;
    private UIButton puchaseButtonUIButton;
    private void Awake()
    {
        UIEventListener.Get(purchaseButton).onClick += onPurchaseClicked;
        UIEventListener.Get(spinButton).onClick += onSpinClicked;
        UIEventListener.Get(cancelButton).onClick += onCloseClicked;
        UIEventListener.Get(closePurchaseButton).onClick += onClosePurchaseClicked;
       
        HandlePurchased += handlePurchased;
        HandlePurchaseFailed += handlePurchaseFailed;
        spinnableWheel.onPunchComplete += onSpinEnd;

        // The ButtonOpenStore component is removed from the purchase button, leaving
        // onPurchaseClicked to handle its clicks.
        Destroy(purchaseButton.GetComponent<ButtonOpenStore>());
        puchaseButtonUIButton = purchaseButton.GetComponent<UIButton>();
    }
    private void OnDestroy()
    {
        lightEffects.ForceStopAllAnimations();
        UIEventListener.Get(spinButton).onClick -= onSpinClicked;
        UIEventListener.Get(cancelButton).onClick -= onCloseClicked;
        
        NotificationCenter.DefaultCenter.RemoveObserver(this, "OnStoreClose");

        HandlePurchased -= handlePurchased;
        HandlePurchaseFailed -= handlePurchaseFailed;
    }
    private void OnEnable()
    {

        // The wedges are built from Economy only on the first enable, and later enables only
        // refresh the UI. The format shows each value with at most one decimal above an X, so 2.5
        // shows as 2.5 with X on the next line.
        if (!initialized)
        {
            initialized = true;
            Economy.constructMultiplierWheel();
            spinnableWheel.Initialize(Economy.multiplierWheel.ToArray(), "{0:#.#}\nX");
        }
        setupUI();
        NGUITools.SetActive(collectionDisplay.gameObject, MultiplierWheelManager.ShowCollectionDisplay());
        collectionDisplay.setupUI();
    }
    private void calculateUnlockPrice()
    {
        float supportedPrice = App.Player.LastPurchasePrice;
        List<PurchaseModel> available = StoreController.GetDisplayPurchases(Consumable.credits, 6);
        // Ascending by sale price, so lower indices are cheaper packages.
        available.Sort((x, y) => x.SalePrice > y.SalePrice ? 1 : -1);
        RandomSet set = new RandomSet();
        int availableCount = available.Count;
        int defaultIndex = 0;
        for (int index = 0; index < availableCount; index++)
        {
            
            // Only packages at or above the player's last purchase price enter the roll, and
            // cheaper ones get larger values. With prices 1.99, 4.99, 9.99, 19.99, 49.99 and 99.99
            // and a last purchase of 4.99, indices 1 to 5 are added with 2^5=32, 16, 8, 4 and 2.
            if (available[index].SalePrice >= supportedPrice)
            {
                set.add(index, (int)Mathf.Pow(2, availableCount - index));
            }
            // defaultIndex ends as the last package priced about 9.99, or stays 0 if there is
            // none.
            if (Mathf.Approximately(available[index].SalePrice, 9.99f))
            {
               defaultIndex = index;
            }
           
        }
        int rolledIndex = set.roll();
        int finalIndex = defaultIndex;
        // A rolled package cheaper than 9.99 is replaced by the default; in the example above,
        // rolling index 1 (4.99) falls back to index 2 (9.99).
        if (available[rolledIndex].SalePrice >= 9.99)
        {
            finalIndex = rolledIndex;
        }
        unlockPrice = available[finalIndex].SalePrice;
        localPrice = available[finalIndex].LocalPrice;
        // The credits shown include the extra amount VipHandler gives for that package size.
        creditsEarned = available[finalIndex].Credits + DefaultHandler<VipHandler>.Instance.GetAdditionalAmountByAmount(available[finalIndex].Credits);
        priceIndex = finalIndex;
        storePackageID = available[finalIndex].Id;
    }
    private void setupUI()
    {
        calculateUnlockPrice();
        Localization localization = Localization.instance;
        string boundFeatureWinName = MultiplierWheelManager.GetBoundFeatureWin();
        winTypeText.text = boundFeatureWinName;
        multiplyYourWinTypeText.text = string.Format(localization.Get("multiplyYourWinType", "MULTIPLY YOUR {0}"), boundFeatureWinName);
        currentAmount = MultiplierWheelManager.GetBoundFeatureInitialAmount();
        winAmountCountup.TickTo(currentAmount, Game.numberFormatInt, TickUpLabel.TickOptions.TickUpOnly);
        lightEffects.PlayIdleAnimations();
        // This uses the same key with an empty argument, so only the prefix text remains.
        multiplyYourText.text = string.Format(localization.Get("multiplyYourWinType", "MULTIPLY YOUR {0}"), string.Empty);
        featureToMultiplyText.text = boundFeatureWinName;
        updatePurchaseRelatedUI();
        updateUIRelatedSpins();
        showPopUp(wheelSpinPopup);
        
    }
    private void updatePurchaseRelatedUI()
    {
        purchaseDescriptionText.text = string.Format(Localization.instance.Get("spins_purchase_description_loc", "Make a {0} purchase right now and \nget 1 spin on the Multiplier Wheel.\nHow big can you make your {1}"), localPrice, MultiplierWheelManager.GetBoundFeatureName());
        packageCreditsAmountText.text = creditsEarned.ToString("#,##0");
        packagePriceText.text = localPrice;
    }
    private void updateUIRelatedSpins()
    {
        // The cancel button shows only when no spins are left, and the counter only when there are
        // some. The word is plural above one, so by default 1 reads SPIN and 2 reads SPINS.
        NGUITools.SetActive(cancelButton.gameObject, spinsCount == 0);
        NGUITools.SetActive(leftSpinsCounterText.gameObject, spinsCount > 0);
        leftSpinsCounterText.text = string.Format(Localization.Localize("spins_remaining", "{0} {1} REMAINING"), spinsCount, Localization.Localize(spinsCount > 1 ? "spins" : "spin", spinsCount > 1 ? "SPINS" : "SPIN"));
    }
    private void onCloseClicked(GameObject sender)
    {
        if (wheelSpinPopup.activeSelf)
        {
            lightEffects.ForceStopAllAnimations();
        }
        Hashtable data=new Hashtable();
        data.Add("currentAmount",currentAmount);
        data.Add("last_multiplier",spinnableWheel.getLastWedgeValue());
        MultiplierWheelManager.BoundFeatureHandleMultiplierClosed(data);
        // Reports the final amount and the last wedge to MultiplierWheelManager, then cashes out
        // coin stacks at the base spawn positions.
        MonoSingleton<CoinStackManager>.Instance.CashOutStacks(MonoSingleton<TransformPositionManager>.Instance.GetPositions("BASE_COIN_STACK_SPAWNS"));
    }
    private void onClosePurchaseClicked(GameObject sender)
    {
        showPopUp(wheelSpinPopup);
        if (puchaseButtonUIButton!=null)
        {
            puchaseButtonUIButton.isEnabled = true;
        }
      
    }
    private void onPurchaseClicked(GameObject sender)
    {
        // Disabled to block repeat purchases until handlePurchased, handlePurchaseFailed or
        // closing the purchase panel re-enables it.
        puchaseButtonUIButton.isEnabled = false;
        DefaultHandler<MultiplierWheelPurchaseHandler>.Instance.Purchase(storePackageID);
    }
    private void onSpinClicked(GameObject sender)
    {
        if (spinsCount > 0)
        {
            // Economy picks the result first and the wheel only animates to that index. The
            // collider stays off until onSpinEnd, so the wheel cannot be spun again while it is
            // turning.
            Economy.spinMultiplierWheel();
            spinnableWheel.Spin(Economy.multiplierWheelResultIndex);
            lightEffects.PlaySpinAnimation();
            spinButton.gameObject.GetComponent<Collider>().enabled = false;
        }
        else
        {
            if (wheelSpinPopup.activeSelf)
            {
                lightEffects.ForceStopAllAnimations();
            }
            
            showPopUp(wheelPurchasePopup);
           
           
        }
        
    }
    private void handlePurchased(float purchasePrice)
    {
        // Only a purchase at the offered price adds a spin. Any purchase still re-enables the
        // button and rolls a new offer, so the package shown can change.
        if (Mathf.Approximately(purchasePrice, unlockPrice))
        {
            spinsCount++;
            updateUIRelatedSpins();
            showPopUp(wheelSpinPopup);
        }
        puchaseButtonUIButton.isEnabled = true;
        calculateUnlockPrice();
        updatePurchaseRelatedUI();
    }
    private void handlePurchaseFailed()
    {
        if (puchaseButtonUIButton != null)
        {
            puchaseButtonUIButton.isEnabled = true;
        }
        

    }
    private void onSpinEnd()
    {
		decimal prevAmount = currentAmount;
        decimal multiplier = spinnableWheel.getLastWedgeValue();
        // For example, 50,000 on a 2.5 wedge becomes 125,000.
        currentAmount = currentAmount * multiplier;
        winAmountCountup.TickTo(currentAmount, Game.numberFormatInt, TickUpLabel.TickOptions.TickTo);
        spinsCount--;
        updateUIRelatedSpins();
        spinButton.gameObject.GetComponent<Collider>().enabled = true;
      
        Hashtable data = new Hashtable();
        data.Add("newreward", currentAmount);
        data.Add("multiplier", multiplier);
        MultiplierWheelManager.BoundFeatureHandleMultiplierSpun(data);
        ChallengeTracker.Instance.GotBigWin(currentAmount);
        if (multiplier >= 10)
        {
            ChallengeTracker.Instance.WonMultiplierWheel10x();
        }
        App.Player.SaveState();
        lightEffects.PlayIdleAnimations();
		// A wedge that leaves the amount unchanged, such as 1, skips the coin effect. When the
		// collection display is hidden, the win is not saved to the collection.
		if (prevAmount != currentAmount)
		{
			fallingCoinsEffect.Play();
            if (!MultiplierWheelManager.ShowCollectionDisplay())
            {
                return;
            }
			BigWinCollectionsManager.saveWin(BigWinCollectionsManager.lastMachineName, currentAmount);
			collectionDisplay.updateUI();
		}		
    }
    private void OnDisable()
    {
        // On close, this asks for player stats to refresh and opens the chain bonus window when
        // that bonus is enabled.
        NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
        if (ChainBonusHandler.isBonusEnabled)
        {
            StoreViewUI.GetInstance().ShowChainBonusWindow();
        }
    }
    private void showPopUp(GameObject wheelPopUp)
    {
        // Passing one of the two panels shows it and hides the other.
        NGUITools.SetActive(wheelSpinPopup, wheelSpinPopup==wheelPopUp);
        NGUITools.SetActive(wheelPurchasePopup, wheelPurchasePopup == wheelPopUp);
    }
}
