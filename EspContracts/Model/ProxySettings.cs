/*
 * Proxy and credential options given to an EspWcfClient constructor; a test expects a client built
 * with only ClientCredentialType set to fail.
 */
using System;
using System.Net;
using System.ServiceModel;

namespace EspContracts.Model
{
	public class ProxySettings
	{
		public HttpProxyCredentialType? ProxyCredentialType { get; set; }
		public HttpClientCredentialType? ClientCredentialType { get; set; }
		public bool UseDefaultProxy { get; set; }
		public ICredentials WebProxyCredentials { get; set; }
		public Uri ProxyAdress { get; set; }
		public bool BypassProxyOnLocal { get; set; }
	}
}
