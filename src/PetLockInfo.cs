using System;

/// <summary>
///  Holds information about the number of unlocked levels per world, per difficulty.
/// </summary>
[Serializable]
public class PetLockInfo
{
    public DifficultyChoice difficultyChoice;
    /// <summary>
    /// One entry per world, for the difficulty given in difficultyChoice.
    /// </summary>
    public LevelLockInfo[] worlds;
}
