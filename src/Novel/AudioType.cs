namespace Novel
{
    /// <summary>
    /// 音声種別
    /// </summary>
    public enum AudioType
    {
        /// <summary>
        /// Bgm has value zero, so it is the default when unset.
        /// </summary>
        Bgm,
        Sound,
        Voice
    }
}
