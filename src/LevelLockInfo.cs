using System;

/// <summary>
///  Holds information about an individual level's lock mode and unlock info pertinent to the
///   difficulty selected.
/// </summary>
[Serializable]
public class LevelLockInfo
{
    public LockMode lockMode;
    public int unlockCount;
}
