namespace RenbeRel
{
    /// <summary>
    /// What Splasher asks of the splash form it shows.
    /// </summary>
    public interface ISplashForm
    {
        void SetStatusInfo(string NewStatusInfo);
    }
}
