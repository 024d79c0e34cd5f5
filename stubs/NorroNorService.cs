// Stand-in for the NorroNor web service, the licence server that MainWindow.btnOkKey_Click sends
// the purchase key to. The server is not part of NorroNor Solution. As a licence server's
// stand-in it refuses every key: no key, setting or date makes it answer SUCCESSFUL.

namespace NorroNorLib.NorroNorWS
{
    public enum ResponseList { SUCCESSFUL, REFUSED }

    public class CredentialsData
    {
        public string ServiceUser { get; set; }
        public string ServicePassword { get; set; }
    }

    public class RegularResponseData
    {
        public ResponseList Response { get; set; }
        /// <summary>A key of the language resources, so the refusal is shown in the user's language.</summary>
        public string ErrorNumber { get; set; }
        public string ErrorContent { get; set; }
    }

    public class NorroNorService
    {
        public RegularResponseData Professor_SetPurchaseKey(string responseId, CredentialsData credentials,
            string name, string key, string productId, string productVersion, string email)
        {
            return new RegularResponseData
            {
                Response = ResponseList.REFUSED,
                ErrorNumber = "errorPurchaseKeyRefused",
                ErrorContent = "The purchase key was not accepted."
            };
        }
    }
}
