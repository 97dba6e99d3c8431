/*
 * Console demo of EspWcfClient. It takes the address and credentials from the command line or from
 * defaults. It then prints the results of a connection check, a credential test, the customer list
 * and the document folders fetched in batches.
 */
using System;
using EspContracts.Model;
using EspContracts.ModelWCF;
using EspContracts.ModelWCF.ParameterClasses;

namespace EspClientExample
{
	public static class Program
	{
		static void Print(string call, EspOperationResult result)
		{
			Console.WriteLine(call + ": Successful=" + result.Successful + " ShortMessage=" + result.ShortMessage);
		}

		public static void Main(string[] args)
		{
			// The default address is the stub server's default URL plus its /WatcherService
			// endpoint.
			var address = args.Length > 0 ? args[0] : "http://localhost:63002/WatcherService";
			var credentials = new Credentials { UserName = args.Length > 1 ? args[1] : "demo", Password = args.Length > 2 ? args[2] : "demo" };
			var client = new EspWcfClient.EspWcfClient(address, credentials);

			Print("CheckIfConnectionIsPossible", client.CheckIfConnectionIsPossible());
			Print("TestCredentials", client.TestCredentials(new TestCredentialsParameter(), out _));

			var result = client.GetCustomerList(new GetCustomerListParameter(), out var customers);
			Print("GetCustomerList", result);
			if (result.Successful)
				foreach (var customer in customers.Customers)
					Console.WriteLine("  customer " + customer.Id + ": " + customer.Name);

			// page counts the callback's invocations, so each printed folder is tagged with the
			// batch it arrived in.
			var page = 0;
			result = client.GetDocumentFoldersInBatch(new GetDocumentFoldersParameter(), batch =>
			{
				page++;
				foreach (var folder in batch.DocumentFolders)
					Console.WriteLine("  page " + page + ", folder " + folder.Id + ": " + folder.Name);
			}, 1);
			Print("GetDocumentFoldersInBatch", result);
		}
	}
}
