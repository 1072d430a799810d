/*
 * Fills a grid with one PaytableFocusedItem per focus entry of the current machine, then asks the
 * grid to reposition. The entries come from the factory machine for BlazingFactory and from the
 * regular machine otherwise.
 */
using System.Collections.Generic;
using UnityEngine;

public class PaytableFocusPage : MonoBehaviour
{
    private const string WILD = "WILD";
    private const string JACKPOT = "JACKPOT";
    private const string BONUS = "BONUS";
    private const string MULTIPLIERS = "MULTIPLIERS";

    [SerializeField]
    private UIGrid grid;

    [SerializeField]
    private PaytableFocusedItem sectionPrefab;

    private List<FocusInfo> info = new List<FocusInfo>();

    // Start is called before the first frame update
    void Start()
    {
        CreateSections();
    }

    #region Public methods

    public void CreateSections()
    {
        info = GetInfo(LevelManager.CurrentLevel.machineType);

        for (int i = 0; i < info.Count; i++) 
        {
            PaytableFocusedItem section = NGUITools.AddChild(grid.gameObject, sectionPrefab.gameObject).GetComponent<PaytableFocusedItem>();
            // Each entry passes its symbol name, localization text and header in the order SetInfo
            // expects.
            section.SetInfo(info[i].symbolName, info[i].localizationText, info[i].header);
        }

        grid.repositionNow = true;
    }

    #endregion

    #region Private methods

    private List<FocusInfo> GetInfo(SlotMachine.MachineType machine)
    {
        if (machine == SlotMachine.MachineType.BlazingFactory)
        {
            return SlotsEngine.Instance.factory.paytableFocusPageInfo;
        }
        else
        {
            return SlotsEngine.Instance.machine.paytableFocusPageInfo;
        }
    }

    #endregion
}
