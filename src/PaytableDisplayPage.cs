/*
 * Builds the paytable for the current level on Start. The machine type picks the classic or video
 * layout. The symbol order comes from the factory machine on BlazingFactory and from the regular
 * machine otherwise. One prefab instance is added under the chosen grid for each entry and
 * initialized with that entry and the serialized multiplier. The chosen grid is then flagged to
 * reposition its children.
 */
using UnityEngine;

public class PaytableDisplayPage : MonoBehaviour
{
	#region Editor fields
	
	[Header("Video Display")]
    [SerializeField]
    private PaytableSprite videoStylePrefab;
 
	[SerializeField]
	private UIGrid videoGrid;

    [SerializeField]
    [Header("Classic Display")]
    private PaytableSprite classicStylePrefab;

    [SerializeField]
    private UIGrid classicGrid;
	
    private string[] symbolCombo;
	#region helpers

	[SerializeField]
	[Header("Forced Multiplier")]
    private float payoutMulti = 1;
	#endregion
	
	#endregion
	
	#region Unity API
	
	private void Start()
	{
        CreatePaytable();
    }

    #endregion
	
	#region Public methods

    public void CreatePaytable()
    {
        bool isClassicStyle = IsClassicStyle(LevelManager.CurrentLevel.machineType, LevelManager.CurrentLevel.factoryMode);

        if (LevelManager.CurrentLevel.machineType == SlotMachine.MachineType.BlazingFactory)
        {
            symbolCombo = SlotsEngine.Instance.factory.paytableOrder;
        }
        else
        {
            symbolCombo = SlotsEngine.Instance.machine.paytableOrder;
        }

        for (int i = 0; i < symbolCombo.Length; i++)
        {
            // Grid and prefab are both chosen by the same flag, so classic entries go into
            // classicGrid and video entries go into videoGrid.
            PaytableSprite paytableStyle = NGUITools.AddChild((isClassicStyle) ? classicGrid.gameObject : videoGrid.gameObject, (isClassicStyle) ? classicStylePrefab.gameObject : videoStylePrefab.gameObject).GetComponent<PaytableSprite>();
            paytableStyle.Init(symbolCombo[i], payoutMulti);
            // The index is zero-padded to two digits. For example, entry 3 with symbol X is named
            // "03_symbol_X", and entry 12 keeps "12".
            paytableStyle.gameObject.name = i.ToString("0#") + "_symbol_" + symbolCombo[i];
        }

        if (isClassicStyle)
            classicGrid.repositionNow = true;
        else
            videoGrid.repositionNow = true;
    }

    private bool IsClassicStyle(SlotMachine.MachineType type, BlazingFactorySlotMachine.FactoryMode mode)
    {
        // These five machine types use the classic layout and every other type uses video.
        if (type == SlotMachine.MachineType.FortunateWheel || type == SlotMachine.MachineType.BlazingSevens || type == SlotMachine.MachineType.BlazingFactory || type == SlotMachine.MachineType.DoubleDiamond || type == SlotMachine.MachineType.TheFruit)
            return true;

        return false;
    }

    #endregion	
}
