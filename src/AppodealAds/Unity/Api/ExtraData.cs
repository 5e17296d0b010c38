/*
 * Exposes one static string field holding the appsflyer_id extra-data key.
 */
namespace AppodealAds.Unity.Api
{
    public class ExtraData
    {
        public static string APPSFLYER_ID = "appsflyer_id";
    }
}
