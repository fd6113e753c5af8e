namespace RenbeRel
{
    /// <summary>
    /// The constants and helpers that Form1 reads through <c>using static RenbeRel.ClsMBOXToPST;</c>.
    /// </summary>
    public static partial class ClsMBOXToPST
    {
        #region Licence text
        #endregion Licence text
    }
}
