using System;
using System.Xml;
using EspWcfClient.Exceptions;
using EspContracts.ModelWCF;
using System.ServiceModel;
using EspContracts.Interface.WcfServerInterfaces;
using EspContracts.ModelWCF.ParameterClasses;
using EspContracts.ObjectModel.StructureList;
using EspContracts.Model;
using System.Net;

namespace EspWcfClient
{
    /// <summary>
    /// Implements the service contract itself, so callers can hold this object wherever an
    /// IEspService is expected. The InBatch methods are extras beyond the contract calls.
    /// </summary>
    public class EspWcfClient : IEspService
    {
		/// <summary>
		/// max size of send or received message Note: this 2 times of your maximum file size
		/// </summary>
		public int MaxFileSizeInByte { get; set; }
		/// <summary>
		/// The time that the ChannelFactory has to open a conection
		/// </summary>
		public TimeSpan? OpenConnectionTimeout { get; set; }
		/// <summary>
		/// The time that has the ChannelFactory to close the connection
		/// </summary>
		public TimeSpan? CloseConnectionTimeout { get; set; }
		/// <summary>
		/// Send and Receive timeout
		/// </summary>
		public TimeSpan? SendReceiveTimeout { get; set; }
		/// <summary>
		/// The watcher server ip/name and port and service name e.g.: http://localhost:63002/WatcherService
		/// </summary>
		public string ServerAdress { get; set; }
		public EspWcfClient(string serverAdress, Credentials credentials = null, int maxFileSizeInByte = 10000000, TimeSpan? openConnectionTimeout = null, TimeSpan? closeConnectionTimeout = null, TimeSpan? sendReceiveTimeout = null, bool forceHttps = false)
		{
			MaxFileSizeInByte = maxFileSizeInByte;
			OpenConnectionTimeout = openConnectionTimeout;
			CloseConnectionTimeout = closeConnectionTimeout;
			SendReceiveTimeout = sendReceiveTimeout;
			ServerAdress = serverAdress;
			Credentials = credentials;
			_forceHttps = forceHttps;
		}
		/// <summary>
		/// Chains to the first constructor and then sets the proxy settings. Because _proxySettings
		/// is readonly and the first constructor never sets it, an instance made without this
		/// overload skips every proxy branch in OpenConnection.
		/// </summary>
		public EspWcfClient(string serverAdress, ProxySettings proxySettings,Credentials credentials = null, int maxFileSizeInByte = 10000000, TimeSpan? openConnectionTimeout = null, TimeSpan? closeConnectionTimeout = null, TimeSpan? sendReceiveTimeout = null, bool forceHttps = false):this(serverAdress,credentials,maxFileSizeInByte,openConnectionTimeout,closeConnectionTimeout,sendReceiveTimeout, forceHttps)
		{
			_proxySettings = proxySettings;
		}

		/// <summary>
		/// Rebuilt by each OpenConnection; CloseConnection closes whichever factory was created
		/// last.
		/// </summary>
		ChannelFactory<IEspService> _channelFactory;
		/// <summary>
		/// Channel proxy through which every remote call is made; valid only between an
		/// OpenConnection and its CloseConnection.
		/// </summary>
		IEspService _host;
		/// <summary>
		/// Recreated from ServerAdress on each open, so a change to ServerAdress takes effect on
		/// the next call without building a new client.
		/// </summary>
		EndpointAddress _endpoint;
		readonly ProxySettings _proxySettings;
		/// <summary>
		/// When true, the HTTPS binding is chosen regardless of the address scheme.
		/// </summary>
		bool _forceHttps;

		/// <summary>
		/// Builds the whole WCF pipeline from scratch each time it is called, from the current
		/// property values, then opens the factory and creates the channel that the public methods
		/// use. It must run before any use of _host.
		/// </summary>
		void OpenConnection()
		{
			// An invalid or null address throws here; callers catch that and return it as a failed
			// result.
			_endpoint = new EndpointAddress(ServerAdress);
			HttpBindingBase httpBinding;
			if (_forceHttps || ServerAdress.ToLower().StartsWith("https://"))
			{
				httpBinding = new BasicHttpsBinding();
				// Transport credential types come from the proxy settings only when they exist;
				// otherwise the binding keeps its own defaults.
				if(_proxySettings != null)
				{
					((BasicHttpsBinding)httpBinding).Security.Transport.ProxyCredentialType = _proxySettings.ProxyCredentialType.Value;
					((BasicHttpsBinding)httpBinding).Security.Transport.ClientCredentialType = _proxySettings.ClientCredentialType.Value;
				}
			}
			else
			{
				// The plain HTTP branch mirrors the HTTPS one, with the casts going to
				// BasicHttpBinding.
				httpBinding = new BasicHttpBinding();
				if (_proxySettings != null)
				{
					((BasicHttpBinding)httpBinding).Security.Transport.ProxyCredentialType = _proxySettings.ProxyCredentialType.Value;
					((BasicHttpBinding)httpBinding).Security.Transport.ClientCredentialType = _proxySettings.ClientCredentialType.Value;
				}
			}
			
			// One size value drives every limit below, including the reader quotas. With the
			// default of 10,000,000, a message or array above 10,000,000 bytes is rejected, which
			// is why the property doc asks for twice the largest file.
			httpBinding.MaxReceivedMessageSize = MaxFileSizeInByte; // Maximum size for a message to be sent or recieved
			httpBinding.MaxBufferPoolSize = MaxFileSizeInByte; 
			httpBinding.MaxBufferSize = MaxFileSizeInByte;
			// Streamed mode sends message bodies as streams instead of buffering them whole; the
			// size limits above still bound what is accepted.
			httpBinding.TransferMode = TransferMode.Streamed;
			// Reader quotas limit XML deserialization separately from message size, so they are
			// raised to the same value to keep large strings and arrays from failing even when the
			// message fits.
			httpBinding.ReaderQuotas = new XmlDictionaryReaderQuotas
			{
				MaxArrayLength = MaxFileSizeInByte,
				MaxBytesPerRead = MaxFileSizeInByte,
				MaxStringContentLength = MaxFileSizeInByte
			};
			// A null open or close timeout becomes TimeSpan.MaxValue, which leaves opening and
			// closing without a practical time limit. Send and receive share SendReceiveTimeout
			// and fall back to five minutes each.
			httpBinding.OpenTimeout = OpenConnectionTimeout ?? TimeSpan.MaxValue;
			httpBinding.CloseTimeout = CloseConnectionTimeout ?? TimeSpan.MaxValue;
			httpBinding.ReceiveTimeout = SendReceiveTimeout ?? TimeSpan.FromMinutes(5);
			httpBinding.SendTimeout = SendReceiveTimeout ?? TimeSpan.FromMinutes(5);
			// The factory is created from this binding before the proxy fields are assigned below
			// and before Open is called.
			_channelFactory = new ChannelFactory<IEspService>(httpBinding, _endpoint);

			// Proxy configuration is applied only when proxy settings were passed to the second
			// constructor.
			if (_proxySettings != null)
			{
				httpBinding.UseDefaultWebProxy = _proxySettings.UseDefaultProxy;
				// WebRequest.DefaultWebProxy is a static, process-wide setting, so these
				// credentials also apply to other web requests in the same process, not just to
				// this client.
				System.Net.WebRequest.DefaultWebProxy.Credentials = _proxySettings.WebProxyCredentials;
				httpBinding.ProxyAddress = _proxySettings.ProxyAdress;
				httpBinding.BypassProxyOnLocal = _proxySettings.BypassProxyOnLocal;
			}

			// open connection
			_channelFactory.Open();
			// The channel targets the same endpoint the factory was built with.
			_host = _channelFactory.CreateChannel( _endpoint);
		}


		/// <summary>
		/// Closes the factory from the last OpenConnection together with the channels it created.
		/// Each public method calls it once on its normal return path.
		/// </summary>
		void CloseConnection()
    {
      _channelFactory.Close();
    }

    /// <summary>
    /// Sends an empty CheckConnectionParameter without copying the stored Credentials into it and
    /// discards the server's out value. Any exception becomes EspOperationResult(e, false)
    /// directly, without the WebException handling the other methods use.
    /// </summary>
    public EspOperationResult CheckIfConnectionIsPossible()
    {
      try
      {
        OpenConnection();
        var result = _host.CheckConnection(new CheckConnectionParameter(), out _);
        CloseConnection();
        return result;
      }
      catch (Exception e)
      {
        return new EspOperationResult(e, false);
      }
    }

		/// <summary>
		/// This is the pattern shared by every single-call method below: inject credentials, open,
		/// call, close, return. Any exception becomes a failed result, and the out value is null in
		/// that case.
		/// </summary>
		public EspOperationResult CheckConnection(CheckConnectionParameter parameter, out CheckConnectionReturnParameter returnParameter)
		{
			try
			{
				// GetProperty returns null when the parameter type has no public property named
				// Credentials, and the ?. then skips the assignment. Otherwise the private
				// Credentials field is written into the caller's parameter object, so the caller
				// sees it changed after the call.
				typeof(CheckConnectionParameter).GetProperty("Credentials")?.SetValue(parameter, Credentials);
				OpenConnection();
				// The server's result and out value are passed back unchanged, whether or not the
				// operation succeeded on the server.
				var result = _host.CheckConnection(parameter, out returnParameter);
				// This line is reached only when the remote call returns; if the call throws,
				// control goes to the catch block, which does not call CloseConnection.
				CloseConnection();
				return result;
			}
			catch (Exception e)
			{
				// The out parameter must be assigned on every exit, and null tells the caller no
				// data came back.
				returnParameter = null;
				// Only a WebException carried as the inner exception goes through ExceptionHelper,
				// which builds the result from it. Every other exception, including one that is
				// itself a WebException with no wrapper, falls through to the generic result
				// below.
				if (e.InnerException is WebException webException)
					return ExceptionHelper.CreateEspOperationResult(webException);
				// Generic failure that keeps the original exception attached for diagnosis.
				return new EspOperationResult(null, null) { Exception = e, Successful = false, ShortMessage = "Error connecting to server" };
			}
		}

		/// <summary>
		/// Uses the same open-call-close flow as CheckConnection, forwarding to the server's
		/// GetBaseData.
		/// </summary>
		public EspOperationResult GetBaseData(GetBaseDataParameter parameter, out GetBaseDataReturnParameter returnParameter)
		{
			try
			{
				typeof(GetBaseDataParameter).GetProperty("Credentials")?.SetValue(parameter, Credentials);
				OpenConnection();
				var result = _host.GetBaseData(parameter, out returnParameter);
				CloseConnection();
				return result;
			}
			catch (Exception e)
			{
				returnParameter = null;
				if (e.InnerException is WebException webException)
					return ExceptionHelper.CreateEspOperationResult(webException);
				return new EspOperationResult(null, null) { Exception = e, Successful = false, ShortMessage = "Error connecting to server" };
			}
		}

		/// <summary>
		/// Uses the same flow for UpdateBaseData; the server's out value is returned as received.
		/// </summary>
		public EspOperationResult UpdateBaseData(UpdateBaseDataParameter parameter, out UpdateBaseDataReturnParameter returnParameter)
		{
			try
			{
				typeof(UpdateBaseDataParameter).GetProperty("Credentials")?.SetValue(parameter, Credentials);
				OpenConnection();
				var result = _host.UpdateBaseData(parameter, out returnParameter);
				CloseConnection();
				return result;
			}
			catch (Exception e)
			{
				returnParameter = null;
				if (e.InnerException is WebException webException)
					return ExceptionHelper.CreateEspOperationResult(webException);
				return new EspOperationResult(null, null) { Exception = e, Successful = false, ShortMessage = "Error connecting to server" };
			}
		}

		/// <summary>
		/// Credentials are injected into this parameter too, so this call sends the client's stored
		/// Credentials as well as any test data the caller put on the parameter.
		/// </summary>
		public EspOperationResult TestCredentials(TestCredentialsParameter parameter, out TestCredentialsReturnParameter returnParameter)
		{
			try
			{
				typeof(TestCredentialsParameter).GetProperty("Credentials")?.SetValue(parameter, Credentials);
				OpenConnection();
				var result = _host.TestCredentials(parameter, out returnParameter);
				CloseConnection();
				return result;
			}
			catch (Exception e)
			{
				returnParameter = null;
				if (e.InnerException is WebException webException)
					return ExceptionHelper.CreateEspOperationResult(webException);
				return new EspOperationResult(null, null) { Exception = e, Successful = false, ShortMessage = "Error connecting to server" };
			}
		}

		/// <summary>
		/// Uses the same flow; the whole customer list arrives in one reply, so its size is bound
		/// by MaxFileSizeInByte.
		/// </summary>
		public EspOperationResult GetCustomerList(GetCustomerListParameter parameter, out GetCustomerListReturnParameter returnParameter)
		{
			try
			{
				typeof(GetCustomerListParameter).GetProperty("Credentials")?.SetValue(parameter, Credentials);
				OpenConnection();
				var result = _host.GetCustomerList(parameter, out returnParameter);
				CloseConnection();
				return result;
			}
			catch (Exception e)
			{
				returnParameter = null;
				if (e.InnerException is WebException webException)
					return ExceptionHelper.CreateEspOperationResult(webException);
				return new EspOperationResult(null, null) { Exception = e, Successful = false, ShortMessage = "Error connecting to server" };
			}
		}

		/// <summary>
		/// Uses the same single-call flow for GetCustomerName.
		/// </summary>
		public EspOperationResult GetCustomerName(GetCustomerNameParameter parameter, out GetCustomerNameReturnParameter returnParameter)
		{
			try
			{
				typeof(GetCustomerNameParameter).GetProperty("Credentials")?.SetValue(parameter, Credentials);
				OpenConnection();
				var result = _host.GetCustomerName(parameter, out returnParameter);
				CloseConnection();
				return result;
			}
			catch (Exception e)
			{
				returnParameter = null;
				if (e.InnerException is WebException webException)
					return ExceptionHelper.CreateEspOperationResult(webException);
				return new EspOperationResult(null, null) { Exception = e, Successful = false, ShortMessage = "Error connecting to server" };
			}
		}

		/// <summary>
		/// Uses the same single-call flow for RegisterUsage.
		/// </summary>
		public EspOperationResult RegisterUsage(RegisterUsageParameter parameter, out RegisterUsageReturnParameter returnParameter)
		{
			try
			{
				typeof(RegisterUsageParameter).GetProperty("Credentials")?.SetValue(parameter, Credentials);
				OpenConnection();
				var result = _host.RegisterUsage(parameter, out returnParameter);
				CloseConnection();
				return result;
			}
			catch (Exception e)
			{
				returnParameter = null;
				if (e.InnerException is WebException webException)
					return ExceptionHelper.CreateEspOperationResult(webException);
				return new EspOperationResult(null, null) { Exception = e, Successful = false, ShortMessage = "Error connecting to server" };
			}
		}

		/// <summary>
		/// Returns every folder in one reply. GetDocumentFoldersInBatch calls the same remote
		/// operation page by page instead.
		/// </summary>
		public EspOperationResult GetDocumentFolders(GetDocumentFoldersParameter parameter, out GetDocumentFoldersReturnParameter returnParameter)
		{
			try
			{
				typeof(GetDocumentFoldersParameter).GetProperty("Credentials")?.SetValue(parameter, Credentials);
				OpenConnection();
				var result = _host.GetDocumentFolders(parameter, out returnParameter);
				CloseConnection();
				return result;
			}
			catch (Exception e)
			{
				returnParameter = null;
				if (e.InnerException is WebException webException)
					return ExceptionHelper.CreateEspOperationResult(webException);
				return new EspOperationResult(null, null) { Exception = e, Successful = false, ShortMessage = "Error connecting to server" };
			}
		}

		/// <summary>
		/// Keeps one connection open and asks for pages of batchSize items, handing each page to
		/// batchReceived. With batchSize 100, the requests use offsets 0, 100, 200 and so on until
		/// a reply's IsNotLastBatch is not true. A batchSize of 0 leaves the offset at 0 for every
		/// request.
		/// </summary>
		public EspOperationResult GetDocumentFoldersInBatch(GetDocumentFoldersParameter parameter, Action<GetDocumentFoldersReturnParameter> batchReceived, int batchSize = 100)
		{
			try
			{
				typeof(GetDocumentFoldersParameter).GetProperty("Credentials")?.SetValue(parameter, Credentials);
				OpenConnection();
				var hasMoreBatches = true;
				var offset = 0;
				while (hasMoreBatches)
				{
					// Replaces the caller's BatchTransferSettings on each pass, so after the call
					// the parameter still carries the last page's settings.
					parameter.BatchTransferSettings = new BatchTransferSettings(batchSize, offset);
					var result = _host.GetDocumentFolders(parameter, out var batch);
					// A failed page ends the loop and returns that page's result. Pages already
					// delivered to the callback stay delivered, and the connection is closed
					// before returning.
					if (!result.Successful)
					{
						CloseConnection();
						return result;
					}
					// The callback is optional; when it is null, pages are still requested but
					// simply dropped.
					batchReceived?.Invoke(batch);
					// The == true comparison is needed because the ?. chain yields bool?; a null
					// batch or a null BatchTransferReturnParameter counts as the last page and
					// stops the loop.
					hasMoreBatches = batch?.BatchTransferReturnParameter?.IsNotLastBatch == true;
					offset += batchSize;
				}
				CloseConnection();
				// A new result object is returned instead of the last page's result.
				return new EspOperationResult(null, null);
			}
			catch (Exception e)
			{
				// No out parameter exists here, so the catch only builds the failure result. Any
				// pages handed to the callback before the exception are not undone.
				if (e.InnerException is WebException webException)
					return ExceptionHelper.CreateEspOperationResult(webException);
				return new EspOperationResult(null, null) { Exception = e, Successful = false, ShortMessage = "Error connecting to server" };
			}
		}

		/// <summary>
		/// Uses the same single-call flow for GetDocuments; see GetDocumentsInBatch for paging.
		/// </summary>
		public EspOperationResult GetDocuments(GetDocumentsParameter parameter, out GetDocumentsReturnParameter returnParameter)
		{
			try
			{
				typeof(GetDocumentsParameter).GetProperty("Credentials")?.SetValue(parameter, Credentials);
				OpenConnection();
				var result = _host.GetDocuments(parameter, out returnParameter);
				CloseConnection();
				return result;
			}
			catch (Exception e)
			{
				returnParameter = null;
				if (e.InnerException is WebException webException)
					return ExceptionHelper.CreateEspOperationResult(webException);
				return new EspOperationResult(null, null) { Exception = e, Successful = false, ShortMessage = "Error connecting to server" };
			}
		}

		/// <summary>
		/// Pages GetDocuments exactly as GetDocumentFoldersInBatch pages folders: same offsets,
		/// same stop rule, and the same early close when a page fails.
		/// </summary>
		public EspOperationResult GetDocumentsInBatch(GetDocumentsParameter parameter, Action<GetDocumentsReturnParameter> batchReceived, int batchSize = 100)
		{
			try
			{
				typeof(GetDocumentsParameter).GetProperty("Credentials")?.SetValue(parameter, Credentials);
				OpenConnection();
				var hasMoreBatches = true;
				var offset = 0;
				while (hasMoreBatches)
				{
					parameter.BatchTransferSettings = new BatchTransferSettings(batchSize, offset);
					var result = _host.GetDocuments(parameter, out var batch);
					if (!result.Successful)
					{
						CloseConnection();
						return result;
					}
					batchReceived?.Invoke(batch);
					hasMoreBatches = batch?.BatchTransferReturnParameter?.IsNotLastBatch == true;
					offset += batchSize;
				}
				CloseConnection();
				return new EspOperationResult(null, null);
			}
			catch (Exception e)
			{
				if (e.InnerException is WebException webException)
					return ExceptionHelper.CreateEspOperationResult(webException);
				return new EspOperationResult(null, null) { Exception = e, Successful = false, ShortMessage = "Error connecting to server" };
			}
		}

		/// <summary>
		/// The uploaded report travels inside the request message, so it must fit within
		/// MaxFileSizeInByte just like a reply does.
		/// </summary>
		public EspOperationResult UploadErrorReport(UploadErrorReportParameter parameter, out UploadErrorReportReturnParameter returnParameter)
		{
			try
			{
				typeof(UploadErrorReportParameter).GetProperty("Credentials")?.SetValue(parameter, Credentials);
				OpenConnection();
				var result = _host.UploadErrorReport(parameter, out returnParameter);
				CloseConnection();
				return result;
			}
			catch (Exception e)
			{
				returnParameter = null;
				if (e.InnerException is WebException webException)
					return ExceptionHelper.CreateEspOperationResult(webException);
				return new EspOperationResult(null, null) { Exception = e, Successful = false, ShortMessage = "Error connecting to server" };
			}
		}

		/// <summary>
		/// Uses the same single-call flow for GetLocalization.
		/// </summary>
		public EspOperationResult GetLocalization(GetLocalizationParameter parameter, out GetLocalizationReturnParameter returnParameter)
		{
			try
			{
				typeof(GetLocalizationParameter).GetProperty("Credentials")?.SetValue(parameter, Credentials);
				OpenConnection();
				var result = _host.GetLocalization(parameter, out returnParameter);
				CloseConnection();
				return result;
			}
			catch (Exception e)
			{
				returnParameter = null;
				if (e.InnerException is WebException webException)
					return ExceptionHelper.CreateEspOperationResult(webException);
				return new EspOperationResult(null, null) { Exception = e, Successful = false, ShortMessage = "Error connecting to server" };
			}
		}

		/// <summary>
		/// Like UploadErrorReport, the request size is bound by the binding limits set in
		/// OpenConnection.
		/// </summary>
		public EspOperationResult UploadNote(UploadNoteParameter parameter, out UploadNoteReturnParameter returnParameter)
		{
			try
			{
				typeof(UploadNoteParameter).GetProperty("Credentials")?.SetValue(parameter, Credentials);
				OpenConnection();
				var result = _host.UploadNote(parameter, out returnParameter);
				CloseConnection();
				return result;
			}
			catch (Exception e)
			{
				returnParameter = null;
				if (e.InnerException is WebException webException)
					return ExceptionHelper.CreateEspOperationResult(webException);
				return new EspOperationResult(null, null) { Exception = e, Successful = false, ShortMessage = "Error connecting to server" };
			}
		}

		/// <summary>
		/// Uses the same single-call flow for GetNotes.
		/// </summary>
		public EspOperationResult GetNotes(GetNotesParameter parameter, out GetNotesReturnParameter returnParameter)
		{
			try
			{
				typeof(GetNotesParameter).GetProperty("Credentials")?.SetValue(parameter, Credentials);
				OpenConnection();
				var result = _host.GetNotes(parameter, out returnParameter);
				CloseConnection();
				return result;
			}
			catch (Exception e)
			{
				returnParameter = null;
				if (e.InnerException is WebException webException)
					return ExceptionHelper.CreateEspOperationResult(webException);
				return new EspOperationResult(null, null) { Exception = e, Successful = false, ShortMessage = "Error connecting to server" };
			}
		}

		/// <summary>
		/// Uses the same single-call flow; the returned out value is whatever the server sends for
		/// the upload.
		/// </summary>
		public EspOperationResult UploadScriptEditRequest(UploadScriptEditRequestParameter parameter, out UploadScriptEditRequestReturnParameter returnParameter)
		{
			try
			{
				typeof(UploadScriptEditRequestParameter).GetProperty("Credentials")?.SetValue(parameter, Credentials);
				OpenConnection();
				var result = _host.UploadScriptEditRequest(parameter, out returnParameter);
				CloseConnection();
				return result;
			}
			catch (Exception e)
			{
				returnParameter = null;
				if (e.InnerException is WebException webException)
					return ExceptionHelper.CreateEspOperationResult(webException);
				return new EspOperationResult(null, null) { Exception = e, Successful = false, ShortMessage = "Error connecting to server" };
			}
		}

		/// <summary>
		/// Uses the same single-call flow for AbortScriptEditRequest.
		/// </summary>
		public EspOperationResult AbortScriptEditRequest(AbortScriptEditRequestParameter parameter, out AbortScriptEditRequestReturnParameter returnParameter)
		{
			try
			{
				typeof(AbortScriptEditRequestParameter).GetProperty("Credentials")?.SetValue(parameter, Credentials);
				OpenConnection();
				var result = _host.AbortScriptEditRequest(parameter, out returnParameter);
				CloseConnection();
				return result;
			}
			catch (Exception e)
			{
				returnParameter = null;
				if (e.InnerException is WebException webException)
					return ExceptionHelper.CreateEspOperationResult(webException);
				return new EspOperationResult(null, null) { Exception = e, Successful = false, ShortMessage = "Error connecting to server" };
			}
		}

		/// <summary>
		/// Uses the same single-call flow; all finished requests arrive in one reply.
		/// </summary>
		public EspOperationResult GetAllFinishedScriptEditRequests(GetAllFinishedScriptEditRequestsParameter parameter, out GetAllFinishedScriptEditRequestsReturnParameter returnParameter)
		{
			try
			{
				typeof(GetAllFinishedScriptEditRequestsParameter).GetProperty("Credentials")?.SetValue(parameter, Credentials);
				OpenConnection();
				var result = _host.GetAllFinishedScriptEditRequests(parameter, out returnParameter);
				CloseConnection();
				return result;
			}
			catch (Exception e)
			{
				returnParameter = null;
				if (e.InnerException is WebException webException)
					return ExceptionHelper.CreateEspOperationResult(webException);
				return new EspOperationResult(null, null) { Exception = e, Successful = false, ShortMessage = "Error connecting to server" };
			}
		}

		/// <summary>
		/// Uses the same single-call flow, so a large checkout file in the reply is limited by the
		/// reader quotas and the message size.
		/// </summary>
		public EspOperationResult LoadScriptRequestCheckoutFileById(LoadScriptRequestCheckoutFileByIdParameter parameter, out LoadScriptRequestCheckoutFileByIdReturnParameter returnParameter)
		{
			try
			{
				typeof(LoadScriptRequestCheckoutFileByIdParameter).GetProperty("Credentials")?.SetValue(parameter, Credentials);
				OpenConnection();
				var result = _host.LoadScriptRequestCheckoutFileById(parameter, out returnParameter);
				CloseConnection();
				return result;
			}
			catch (Exception e)
			{
				returnParameter = null;
				if (e.InnerException is WebException webException)
					return ExceptionHelper.CreateEspOperationResult(webException);
				return new EspOperationResult(null, null) { Exception = e, Successful = false, ShortMessage = "Error connecting to server" };
			}
		}

		/// <summary>
		/// The edited script is sent in the request body, which is limited by MaxFileSizeInByte.
		/// </summary>
		public EspOperationResult UploadEditedScriptToRequest(UploadEditedScriptToRequestParameter parameter, out UploadEditedScriptToRequestReturnParameter returnParameter)
		{
			try
			{
				typeof(UploadEditedScriptToRequestParameter).GetProperty("Credentials")?.SetValue(parameter, Credentials);
				OpenConnection();
				var result = _host.UploadEditedScriptToRequest(parameter, out returnParameter);
				CloseConnection();
				return result;
			}
			catch (Exception e)
			{
				returnParameter = null;
				if (e.InnerException is WebException webException)
					return ExceptionHelper.CreateEspOperationResult(webException);
				return new EspOperationResult(null, null) { Exception = e, Successful = false, ShortMessage = "Error connecting to server" };
			}
		}

		/// <summary>
		/// Uses the same single-call flow for SetStatusOfScriptEditRequest.
		/// </summary>
		public EspOperationResult SetStatusOfScriptEditRequest(SetStatusOfScriptEditRequestParameter parameter, out SetStatusOfScriptEditRequestReturnParameter returnParameter)
		{
			try
			{
				typeof(SetStatusOfScriptEditRequestParameter).GetProperty("Credentials")?.SetValue(parameter, Credentials);
				OpenConnection();
				var result = _host.SetStatusOfScriptEditRequest(parameter, out returnParameter);
				CloseConnection();
				return result;
			}
			catch (Exception e)
			{
				returnParameter = null;
				if (e.InnerException is WebException webException)
					return ExceptionHelper.CreateEspOperationResult(webException);
				return new EspOperationResult(null, null) { Exception = e, Successful = false, ShortMessage = "Error connecting to server" };
			}
		}

		/// <summary>
		/// Uses the same single-call flow; there is no batched variant of this operation here.
		/// </summary>
		public EspOperationResult GetScriptRequestFiles(GetScriptRequestFilesParameter parameter, out GetScriptRequestFilesReturnParameter returnParameter)
		{
			try
			{
				typeof(GetScriptRequestFilesParameter).GetProperty("Credentials")?.SetValue(parameter, Credentials);
				OpenConnection();
				var result = _host.GetScriptRequestFiles(parameter, out returnParameter);
				CloseConnection();
				return result;
			}
			catch (Exception e)
			{
				returnParameter = null;
				if (e.InnerException is WebException webException)
					return ExceptionHelper.CreateEspOperationResult(webException);
				return new EspOperationResult(null, null) { Exception = e, Successful = false, ShortMessage = "Error connecting to server" };
			}
		}

		/// <summary>
		/// Returns all tasks in one reply. GetTasksInBatch pages the same remote operation instead.
		/// </summary>
		public EspOperationResult GetTasks(GetTasksParameter parameter, out GetTasksReturnParameter returnParameter)
		{
			try
			{
				typeof(GetTasksParameter).GetProperty("Credentials")?.SetValue(parameter, Credentials);
				OpenConnection();
				var result = _host.GetTasks(parameter, out returnParameter);
				CloseConnection();
				return result;
			}
			catch (Exception e)
			{
				returnParameter = null;
				if (e.InnerException is WebException webException)
					return ExceptionHelper.CreateEspOperationResult(webException);
				return new EspOperationResult(null, null) { Exception = e, Successful = false, ShortMessage = "Error connecting to server" };
			}
		}

		/// <summary>
		/// Pages GetTasks with the same offset loop and stop rule as the other InBatch methods;
		/// batchReceived receives each GetTasksReturnParameter in order.
		/// </summary>
		public EspOperationResult GetTasksInBatch(GetTasksParameter parameter, Action<GetTasksReturnParameter> batchReceived, int batchSize = 100)
		{
			try
			{
				typeof(GetTasksParameter).GetProperty("Credentials")?.SetValue(parameter, Credentials);
				OpenConnection();
				var hasMoreBatches = true;
				var offset = 0;
				while (hasMoreBatches)
				{
					parameter.BatchTransferSettings = new BatchTransferSettings(batchSize, offset);
					var result = _host.GetTasks(parameter, out var batch);
					if (!result.Successful)
					{
						CloseConnection();
						return result;
					}
					batchReceived?.Invoke(batch);
					hasMoreBatches = batch?.BatchTransferReturnParameter?.IsNotLastBatch == true;
					offset += batchSize;
				}
				CloseConnection();
				return new EspOperationResult(null, null);
			}
			catch (Exception e)
			{
				if (e.InnerException is WebException webException)
					return ExceptionHelper.CreateEspOperationResult(webException);
				return new EspOperationResult(null, null) { Exception = e, Successful = false, ShortMessage = "Error connecting to server" };
			}
		}

		/// <summary>
		/// Uses the same single-call flow for GetTaskFiles.
		/// </summary>
		public EspOperationResult GetTaskFiles(GetTaskFilesParameter parameter, out GetTaskFilesReturnParameter returnParameter)
		{
			try
			{
				typeof(GetTaskFilesParameter).GetProperty("Credentials")?.SetValue(parameter, Credentials);
				OpenConnection();
				var result = _host.GetTaskFiles(parameter, out returnParameter);
				CloseConnection();
				return result;
			}
			catch (Exception e)
			{
				returnParameter = null;
				if (e.InnerException is WebException webException)
					return ExceptionHelper.CreateEspOperationResult(webException);
				return new EspOperationResult(null, null) { Exception = e, Successful = false, ShortMessage = "Error connecting to server" };
			}
		}

		/// <summary>
		/// Pages GetTaskFiles with the same loop. Each page is its own reply, so the size limit
		/// applies to one page at a time rather than to all files together.
		/// </summary>
		public EspOperationResult GetTaskFilesInBatch(GetTaskFilesParameter parameter, Action<GetTaskFilesReturnParameter> batchReceived, int batchSize = 100)
		{
			try
			{
				typeof(GetTaskFilesParameter).GetProperty("Credentials")?.SetValue(parameter, Credentials);
				OpenConnection();
				var hasMoreBatches = true;
				var offset = 0;
				while (hasMoreBatches)
				{
					parameter.BatchTransferSettings = new BatchTransferSettings(batchSize, offset);
					var result = _host.GetTaskFiles(parameter, out var batch);
					if (!result.Successful)
					{
						CloseConnection();
						return result;
					}
					batchReceived?.Invoke(batch);
					hasMoreBatches = batch?.BatchTransferReturnParameter?.IsNotLastBatch == true;
					offset += batchSize;
				}
				CloseConnection();
				return new EspOperationResult(null, null);
			}
			catch (Exception e)
			{
				if (e.InnerException is WebException webException)
					return ExceptionHelper.CreateEspOperationResult(webException);
				return new EspOperationResult(null, null) { Exception = e, Successful = false, ShortMessage = "Error connecting to server" };
			}
		}

		/// <summary>
		/// Uses the same single-call flow; the task content is sent in the request body.
		/// </summary>
		public EspOperationResult UploadTask(UploadTaskParameter parameter, out UploadTaskReturnParameter returnParameter)
		{
			try
			{
				typeof(UploadTaskParameter).GetProperty("Credentials")?.SetValue(parameter, Credentials);
				OpenConnection();
				var result = _host.UploadTask(parameter, out returnParameter);
				CloseConnection();
				return result;
			}
			catch (Exception e)
			{
				returnParameter = null;
				if (e.InnerException is WebException webException)
					return ExceptionHelper.CreateEspOperationResult(webException);
				return new EspOperationResult(null, null) { Exception = e, Successful = false, ShortMessage = "Error connecting to server" };
			}
		}

		/// <summary>
		/// Uses the same single-call flow for SetStatusToTask.
		/// </summary>
		public EspOperationResult SetStatusToTask(SetStatusToTaskParameter parameter, out SetStatusToTaskReturnParameter returnParameter)
		{
			try
			{
				typeof(SetStatusToTaskParameter).GetProperty("Credentials")?.SetValue(parameter, Credentials);
				OpenConnection();
				var result = _host.SetStatusToTask(parameter, out returnParameter);
				CloseConnection();
				return result;
			}
			catch (Exception e)
			{
				returnParameter = null;
				if (e.InnerException is WebException webException)
					return ExceptionHelper.CreateEspOperationResult(webException);
				return new EspOperationResult(null, null) { Exception = e, Successful = false, ShortMessage = "Error connecting to server" };
			}
		}

		/// <summary>
		/// Uses the same single-call flow, and it is the last of the contract methods; every one of
		/// them depends on the private Credentials field that the constructors set.
		/// </summary>
		public EspOperationResult AddTaskHistoryComment(AddTaskHistoryCommentParameter parameter, out AddTaskHistoryCommentReturnParameter returnParameter)
		{
			try
			{
				typeof(AddTaskHistoryCommentParameter).GetProperty("Credentials")?.SetValue(parameter, Credentials);
				OpenConnection();
				var result = _host.AddTaskHistoryComment(parameter, out returnParameter);
				CloseConnection();
				return result;
			}
			catch (Exception e)
			{
				returnParameter = null;
				if (e.InnerException is WebException webException)
					return ExceptionHelper.CreateEspOperationResult(webException);
				return new EspOperationResult(null, null) { Exception = e, Successful = false, ShortMessage = "Error connecting to server" };
			}
		}

		// setting the credentials on client side
		private Credentials Credentials;
	}
}
