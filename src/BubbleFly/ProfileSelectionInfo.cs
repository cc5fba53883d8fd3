/*
 * An empty serializable class with no fields or methods.
 */
namespace BubbleFly
{
    using System;

    [Serializable]
    public class ProfileSelectionInfo
    {
    }
}
