/*
 * Carries a single download state with an event; the parameterless constructor leaves it at IDLE,
 * and the settable property lets handlers read or replace it.
 */
using System;

namespace XRC_9000_Launcher
{
    public class NmDownloadStateChangeEventArgs : EventArgs
    {
        #region Properties
        public DOWNLOAD_STATES DownloadState
        {
            get { return downloadState; }
            set { downloadState = value; }
        }
        #endregion

        #region Private Variables
        DOWNLOAD_STATES downloadState = DOWNLOAD_STATES.IDLE;
        #endregion

        public NmDownloadStateChangeEventArgs()
        {
        }

        public NmDownloadStateChangeEventArgs(DOWNLOAD_STATES downloadState)
        {
            this.downloadState = downloadState;
        }
    }
}
