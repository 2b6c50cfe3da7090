namespace BraroTec.Db
{
    /// <summary>
    /// The end result of the TabEdit Page, when a mark is edited and saved
    /// </summary>
    public enum eMarkInfoResult
    {
        Unchanged,
        Saved,
        Deleted,
    }
}
