namespace Novel
{
    /// <summary>
    /// 完了時デリゲート
    /// </summary>
    public delegate void CompleteDelegate();
}
