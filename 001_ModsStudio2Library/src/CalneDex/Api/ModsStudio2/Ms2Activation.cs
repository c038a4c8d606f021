/*
 * Calls the activation REST service at Endpoints.ApiBasePath and returns the deserialized
 * Ms2ActivationResponse body from each call. Each method builds its own RestClient, and the email
 * or token goes straight into the URL path. Activate and SendEmail send POST requests, while Check
 * and Verify send GET requests. The methods share no state, so this class imposes no call order.
 */
using RestSharp;

namespace CalneDex.Api.ModsStudio2;

public class Ms2Activation
{
    public static Ms2ActivationResponse Activate(string email, bool skipUserVerification = false)
    {
        // skipUserVerification picks the route: true posts to ms2/activation/start/{email}, false
        // posts to ms2/activate/{email}.
        var url = skipUserVerification ? $"ms2/activation/start/{email}" : $"ms2/activate/{email}";
        var client = new RestClient(Endpoints.ApiBasePath);
        var request = new RestRequest(url);
        return client.Post<Ms2ActivationResponse>(request).Data;
    }

    public static Ms2ActivationResponse Check(string token)
    {
        var client = new RestClient(Endpoints.ApiBasePath);
        var request = new RestRequest($"ms2/activate/{token}");
        return client.Get<Ms2ActivationResponse>(request).Data;
    }

    public static Ms2ActivationResponse SendEmail(string token)
    {
        var client = new RestClient(Endpoints.ApiBasePath);
        var request = new RestRequest($"ms2/email/{token}");
        return client.Post<Ms2ActivationResponse>(request).Data;
    }

    public static Ms2ActivationResponse Verify(string email)
    {
        var client = new RestClient(Endpoints.ApiBasePath);
        var request = new RestRequest($"ms2/verify/{email}");
        return client.Get<Ms2ActivationResponse>(request).Data;
    }
}

public class Ms2ActivationResponse
{
    public DateTime Expiry { get; set; }
    public ActivationStatus Status { get; set; }
    public string Token { get; set; }
}
