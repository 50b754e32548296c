namespace fenlaNex.Core.Common.Order
{
    // ReSharper disable UnusedMember.Global
    public enum FreetextVisibility
    {
        /// <summary>
        /// Zero means Never, so an unset value hides the free text.
        /// </summary>
        Never = 0,
        Always = 1,
        OnlyInOrder = 2,
        OnlyInSubsequentRequest = 3
    }
    // ReSharper restore UnusedMember.Global
}
