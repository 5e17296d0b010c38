/*
 * Callbacks for MREC ad events: load with a precache flag, failure, show, click and expiry.
 */
namespace AppodealAds.Unity.Common
{
    public interface IMrecAdListener
    {
        void onMrecLoaded(bool isPrecache);
        void onMrecFailedToLoad();
        void onMrecShown();
        void onMrecClicked();
        void onMrecExpired();
    }
}
