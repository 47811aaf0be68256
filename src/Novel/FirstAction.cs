namespace Novel
{
    /// <summary>
    /// 最初の動作
    /// </summary>
    public enum FirstAction
    {
        /// <summary>
        /// Start has value zero, so it is the default when unset.
        /// </summary>
        Start,
        Load
    }
}
