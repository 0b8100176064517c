namespace Velvenor.NetEcm.App
{
    /// <summary>
    /// Command line arguments: /SccmSite=, /AppPath= and /Collection=.
    /// </summary>
    internal class Arguments
    {
        public string SccmSiteName { get; set; }

        public string ApplicationPath { get; set; }

        public string CollectionCommand { get; set; }

        /// <summary>
        /// The program runs its forms when neither a site nor an application path was given.
        /// </summary>
        public bool IsInGuiMode
        {
            // CollectionCommand alone does not leave GUI mode. Only a site or an application path
            // switches to command line mode.
            get { return string.IsNullOrEmpty(this.SccmSiteName) && string.IsNullOrEmpty(this.ApplicationPath); }
        }
    }
}
