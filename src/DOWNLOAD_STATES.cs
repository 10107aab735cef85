namespace XRC_9000_Launcher
{
    /// <summary>
    /// Download states carried by NmDownloadStateChangeEventArgs.
    /// </summary>
    public enum DOWNLOAD_STATES
    {
        IDLE
    }
}
