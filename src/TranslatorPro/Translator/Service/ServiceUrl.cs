using System;

namespace TranslatorPro.Translator.Service
{
    /// <summary>
    /// Points the service addresses at another host. TRANSLATOR_SERVICE_URL (for example
    /// http://127.0.0.1:5080) replaces the scheme and host of an address and keeps its path.
    /// Unset, the address stands as given.
    /// </summary>
    public static class ServiceUrl
    {
        public const String Setting = "TRANSLATOR_SERVICE_URL";

        public static String Resolve(String address)
        {
            String host = Environment.GetEnvironmentVariable(Setting);

            if (String.IsNullOrEmpty(host))
            {
                return address;
            }

            return host.TrimEnd('/') + new Uri(address).AbsolutePath;
        }
    }
}
