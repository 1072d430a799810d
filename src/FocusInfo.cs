using System;

/// <summary>
/// One section of the paytable focus page: a symbol with either detail text or its payouts, under a header.
/// </summary>
[Serializable]
public class FocusInfo
{
	public string symbolName;
	public string localizationText;
	public string header;
}
