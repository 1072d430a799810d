using System;

/// <summary>
/// One entry of JackpotLevelConfig's list.
/// </summary>
[Serializable]
public class JackpotLevelInfo
{
}
