/*
 * xUnit tests that drive EspWcfClient against the server held by ServerFixture. Each test calls
 * client operations and checks both the EspOperationResult and the returned data. IClassFixture
 * makes xUnit build one ServerFixture for all tests in the class, so writes made by one test stay
 * visible to the others. For that reason several tests find their own records by the id an upload
 * returned, or check only values they wrote themselves. Client() gives a client the server
 * accepts, Client("wrong") gives one it rejects, and Address serves clients built by hand.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using EspContracts.Model;
using EspContracts.ModelWCF;
using EspContracts.ModelWCF.ParameterClasses;
using Xunit;

namespace EspWcfClient.Tests
{
	public class EspWcfClientTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture _server;
		readonly EspWcfClient _client;

		/// <summary>
		/// xUnit creates a new instance of this class for each test, so every test gets its own
		/// client from the shared fixture.
		/// </summary>
		public EspWcfClientTests(ServerFixture server)
		{
			_server = server;
			_client = server.Client();
		}

		[Fact]
		public void CheckIfConnectionIsPossible_SucceedsOnlyWhereTheServerListens()
		{
			Assert.True(_client.CheckIfConnectionIsPossible().Successful);

			// Port 0 lets the operating system choose a free port, and stopping the listener at
			// once leaves a port where nothing listens. The connection check there must therefore
			// fail with an exception attached.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			var port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			var result = new EspWcfClient("http://127.0.0.1:" + port + "/WatcherService").CheckIfConnectionIsPossible();
			Assert.False(result.Successful);
			Assert.NotNull(result.Exception);
		}

		[Fact]
		public void TestCredentials_SendsTheClientsCredentials()
		{
			Assert.True(_client.TestCredentials(new TestCredentialsParameter(), out _).Successful);

			// The rejected client must get WrongCredentials, and the failed call must leave the
			// out value null.
			var result = _server.Client("wrong").TestCredentials(new TestCredentialsParameter(), out var returnParameter);
			Assert.False(result.Successful);
			Assert.Equal(OperationFailReason.WrongCredentials, result.OperationFailReason);
			Assert.Null(returnParameter);
		}

		[Fact]
		public void UpdateBaseData_IsReturnedByGetBaseData()
		{
			// No other test here reads or writes base data, so the order in which tests run does
			// not affect this check.
			Assert.True(_client.UpdateBaseData(new UpdateBaseDataParameter { BaseData = new BaseData { CompanyName = "Acme", Email = "a@b.c" } }, out _).Successful);

			Assert.True(_client.GetBaseData(new GetBaseDataParameter(), out var returnParameter).Successful);
			Assert.Equal("Acme", returnParameter.BaseData.CompanyName);
			Assert.Equal("a@b.c", returnParameter.BaseData.Email);
		}

		[Fact]
		public void Customers_ListAndNameById()
		{
			Assert.True(_client.GetCustomerList(new GetCustomerListParameter(), out var list).Successful);
			// The expected names and their order come from the data the fixture's server starts
			// with.
			Assert.Equal(new[] { "Alpha", "Beta" }, list.Customers.Select(c => c.Name));

			Assert.True(_client.GetCustomerName(new GetCustomerNameParameter { CustomerId = 2 }, out var name).Successful);
			Assert.Equal("Beta", name.CustomerName);

			// Id 99 is expected to be absent, giving NotFound and a null out value.
			var result = _client.GetCustomerName(new GetCustomerNameParameter { CustomerId = 99 }, out var unknown);
			Assert.Equal(OperationFailReason.NotFound, result.OperationFailReason);
			Assert.Null(unknown);
		}

		[Fact]
		public void RegisterUsage_CountsPerFeature()
		{
			// No other test here registers "export", so its count starts from zero and the two
			// calls must return 1 and then 2.
			_client.RegisterUsage(new RegisterUsageParameter { Feature = "export" }, out var first);
			_client.RegisterUsage(new RegisterUsageParameter { Feature = "export" }, out var second);
			Assert.Equal(1, first.UsageCount);
			Assert.Equal(2, second.UsageCount);
		}

		[Fact]
		public void Documents_FoldersAndDocumentsOfOneFolder()
		{
			Assert.True(_client.GetDocumentFolders(new GetDocumentFoldersParameter(), out var folders).Successful);
			// Without BatchTransferSettings the call is expected to return all folders in one
			// reply: a root with a null ParentId and a child of folder 1.
			Assert.Equal(new int?[] { null, 1 }, folders.DocumentFolders.Select(f => f.ParentId));

			Assert.True(_client.GetDocuments(new GetDocumentsParameter { FolderId = 2 }, out var documents).Successful);
			var document = Assert.Single(documents.Documents);
			// (byte)i wraps at 256, so the expected 2000 bytes run 0 to 255 repeatedly. This same
			// document is what the 1000-byte client in the settings test must fail to receive.
			Assert.Equal(Enumerable.Range(0, 2000).Select(i => (byte)i), document.Content);
		}

		[Fact]
		public void UploadErrorReport_ReturnsAnId()
		{
			Assert.True(_client.UploadErrorReport(new UploadErrorReportParameter { ErrorReport = "crash" }, out var returnParameter).Successful);
			// Only a positive id is required, not a specific value.
			Assert.True(returnParameter.ErrorReportId > 0);
		}

		[Fact]
		public void GetLocalization_KnownAndUnknownLanguage()
		{
			Assert.True(_client.GetLocalization(new GetLocalizationParameter { Language = "en" }, out var texts).Successful);
			// In the "en" table the key "Hello" is expected to map to "Hello"; the unknown code
			// "xx" must give NotFound.
			Assert.Equal("Hello", texts.Texts["Hello"]);

			Assert.Equal(OperationFailReason.NotFound, _client.GetLocalization(new GetLocalizationParameter { Language = "xx" }, out _).OperationFailReason);
		}

		[Fact]
		public void UploadNote_NotesAreReturned()
		{
			// No other test uploads notes, so exactly these two texts are expected, in upload
			// order.
			_client.UploadNote(new UploadNoteParameter { Note = new Note { Text = "one" } }, out _);
			_client.UploadNote(new UploadNoteParameter { Note = new Note { Text = "two" } }, out _);

			Assert.True(_client.GetNotes(new GetNotesParameter(), out var notes).Successful);
			Assert.Equal(new[] { "one", "two" }, notes.Notes.Select(n => n.Text));
		}

		[Fact]
		public void ScriptEditRequests_FilesAndStatus()
		{
			var checkout = new EspFile { Name = "script.txt", Content = new byte[] { 1, 2 } };
			// Both requests share one checkout file. The first is later set to Finished and the
			// second is aborted, so only "fix" may appear among the finished requests. The results
			// of these two uploads are not asserted.
			_client.UploadScriptEditRequest(new UploadScriptEditRequestParameter { ScriptEditRequest = new ScriptEditRequest { Description = "fix" }, CheckoutFile = checkout }, out var finished);
			_client.UploadScriptEditRequest(new UploadScriptEditRequestParameter { ScriptEditRequest = new ScriptEditRequest { Description = "drop" }, CheckoutFile = checkout }, out var aborted);
			var id = finished.ScriptEditRequestId;

			_client.LoadScriptRequestCheckoutFileById(new LoadScriptRequestCheckoutFileByIdParameter { ScriptEditRequestId = id }, out var loaded);
			Assert.Equal("script.txt", loaded.CheckoutFile.Name);

			Assert.True(_client.UploadEditedScriptToRequest(new UploadEditedScriptToRequestParameter { ScriptEditRequestId = id, EditedFile = new EspFile { Name = "edited.txt" } }, out _).Successful);
			_client.GetScriptRequestFiles(new GetScriptRequestFilesParameter { ScriptEditRequestId = id }, out var files);
			// The checkout file comes first and the edited file second, in the order they were
			// added.
			Assert.Equal(new[] { "script.txt", "edited.txt" }, files.Files.Select(f => f.Name));

			Assert.True(_client.SetStatusOfScriptEditRequest(new SetStatusOfScriptEditRequestParameter { ScriptEditRequestId = id, Status = ScriptEditRequestStatus.Finished }, out _).Successful);
			Assert.True(_client.AbortScriptEditRequest(new AbortScriptEditRequestParameter { ScriptEditRequestId = aborted.ScriptEditRequestId }, out _).Successful);
			_client.GetAllFinishedScriptEditRequests(new GetAllFinishedScriptEditRequestsParameter(), out var all);
			Assert.Equal(new[] { "fix" }, all.ScriptEditRequests.Select(r => r.Description));
		}

		[Fact]
		public void Tasks_StatusHistoryAndFiles()
		{
			var files = new List<EspFile> { new EspFile { Name = "a.txt" }, new EspFile { Name = "b.txt" } };
			// The returned id is what later finds this task again, since the shared data may hold
			// other tasks.
			_client.UploadTask(new UploadTaskParameter { Task = new EspTask { Title = "task" }, Files = files }, out var uploaded);
			var id = uploaded.TaskId;
			Assert.True(_client.SetStatusToTask(new SetStatusToTaskParameter { TaskId = id, Status = EspTaskStatus.Done }, out _).Successful);
			Assert.True(_client.AddTaskHistoryComment(new AddTaskHistoryCommentParameter { TaskId = id, Comment = "done" }, out _).Successful);

			var tasks = new List<EspTask>();
			// The callback collects the tasks of every batch it receives, so the lookup below sees
			// all of them.
			Assert.True(_client.GetTasksInBatch(new GetTasksParameter(), batch => tasks.AddRange(batch.Tasks)).Successful);
			var task = Assert.Single(tasks, t => t.Id == id);
			Assert.Equal(EspTaskStatus.Done, task.Status);
			Assert.Equal(new[] { "done" }, task.History);

			var names = new List<string>();
			// With a last argument of 1, each file is expected to arrive in its own batch, yet the
			// collected names keep the order a.txt, b.txt.
			Assert.True(_client.GetTaskFilesInBatch(new GetTaskFilesParameter { TaskId = id }, batch => names.AddRange(batch.Files.Select(f => f.Name)), 1).Successful);
			Assert.Equal(new[] { "a.txt", "b.txt" }, names);
		}

		[Fact]
		public void GetDocumentsInBatch_DeliversEveryPageOrTheServersFailure()
		{
			var pages = new List<GetDocumentsReturnParameter>();
			Assert.True(_client.GetDocumentsInBatch(new GetDocumentsParameter { FolderId = 1 }, pages.Add, 2).Successful);
			// Five documents in folder 1 with batches of 2 give pages of 2, 2 and 1, hence three
			// calls of pages.Add.
			Assert.Equal(3, pages.Count);
			Assert.Equal(Enumerable.Range(1, 5), pages.SelectMany(p => p.Documents).Select(d => d.Id));

			pages.Clear();
			// The rejected client must report WrongCredentials, and the callback must never run.
			var result = _server.Client("wrong").GetDocumentsInBatch(new GetDocumentsParameter { FolderId = 1 }, pages.Add, 2);
			Assert.Equal(OperationFailReason.WrongCredentials, result.OperationFailReason);
			Assert.Empty(pages);
		}

		[Fact]
		public void Settings_TooSmallMessageSizeHttpsOnHttpAndIncompleteProxySettingsFail()
		{
			var credentials = new Credentials { UserName = "user", Password = "secret" };
			// A limit of 1000 bytes is below the 2000-byte document in folder 2, so this reply is
			// expected to be refused.
			var small = new EspWcfClient(_server.Address, credentials, maxFileSizeInByte: 1000);
			Assert.False(small.GetDocuments(new GetDocumentsParameter { FolderId = 2 }, out _).Successful);

			// Forcing HTTPS against the fixture's plain HTTP address is expected to fail.
			var https = new EspWcfClient(_server.Address, credentials, forceHttps: true);
			Assert.False(https.TestCredentials(new TestCredentialsParameter(), out _).Successful);

			// Proxy settings that set only ClientCredentialType, with no proxy address, are
			// expected to make calls fail.
			var proxy = new EspWcfClient(_server.Address, new ProxySettings { ClientCredentialType = System.ServiceModel.HttpClientCredentialType.None }, credentials);
			Assert.False(proxy.TestCredentials(new TestCredentialsParameter(), out _).Successful);
		}
	}
}
