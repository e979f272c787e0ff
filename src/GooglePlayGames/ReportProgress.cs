/*
 * Callback shape for reporting progress on an id, with the outcome returned through a bool
 * callback.
 */
namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress, System.Action<bool> callback);
}
