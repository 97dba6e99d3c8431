/*
 * Builds an in-memory EspData set with one user, two customers, a two-level folder tree and six
 * documents, and starts a server from Program.Create on it in the constructor. Dispose stops that
 * server, and tests get clients bound to its service address through Client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EspContracts.Model;
using EspContracts.ObjectModel.StructureList;
using EspServer;
using Microsoft.AspNetCore.Builder;

namespace EspWcfClient.Tests
{
	/// <summary>
	/// Runs the stand-in server on a free loopback port over data built here.
	/// </summary>
	public class ServerFixture : IDisposable
	{
		public readonly WebApplication App;
		public readonly string Address;

		public ServerFixture()
		{
			var data = new EspData
			{
				Users = { new Credentials { UserName = "user", Password = "secret" } },
				Customers = { new Customer { Id = 1, Name = "Alpha" }, new Customer { Id = 2, Name = "Beta" } },
				DocumentFolders = { new DocumentFolder { Id = 1, Name = "Root" }, new DocumentFolder { Id = 2, ParentId = 1, Name = "Child" } },
				Localizations = { ["en"] = new Dictionary<string, string> { ["Hello"] = "Hello" } },
			};
			data.Documents.AddRange(Enumerable.Range(1, 5).Select(i => new Document { Id = i, FolderId = 1, Name = "doc" + i }));
			// The sixth document sits in the child folder and holds 2000 bytes counting 0 to 255
			// and wrapping, because the byte cast turns 256 into 0.
			data.Documents.Add(new Document { Id = 6, FolderId = 2, Name = "big", Content = Enumerable.Range(0, 2000).Select(i => (byte)i).ToArray() });
			// Port 0 lets the OS pick a free port, and the real address is read back from App.Urls
			// after the server starts.
			App = Program.Create("http://127.0.0.1:0", data);
			App.StartAsync().Wait();
			Address = App.Urls.First() + "/WatcherService";
		}

		public EspWcfClient Client(string password = "secret")
		{
			// Any other password gives a client whose credentials don't match the only stored
			// user.
			return new EspWcfClient(Address, new Credentials { UserName = "user", Password = password });
		}

		public void Dispose()
		{
			App.StopAsync().Wait();
		}
	}
}
