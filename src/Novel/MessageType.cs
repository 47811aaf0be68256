namespace Novel
{
    /// <summary>
    /// MessageLogTypeのwrapper 
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// エラー
        /// </summary>
        Error,
        /// <summary>
        /// 警告
        /// </summary>
        Warning,
        /// <summary>
        /// インフォー
        /// </summary>
        Info
    }
}
