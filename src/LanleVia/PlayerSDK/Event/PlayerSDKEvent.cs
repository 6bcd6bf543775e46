/*
 * Declares three public events on the partial PlayerSDKEvent class for callers to subscribe
 * handlers to.
 */
namespace LanleVia.PlayerSDK.Event
{
    public partial class PlayerSDKEvent
    {
        #region public event
        /// <summary>
        /// Each event field stays null until a handler subscribes.
        /// </summary>
        public event OnMediaOpenedHandler OnMediaOpened;
        public event OnMediaVideoBitrateChangeHandler OnMediaVideoBitrateChanged;
        public event OnMediaEndedHandler OnMediaEnded;
        #endregion
    }
}
