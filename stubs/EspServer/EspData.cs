// Stand-in for the ESP server, which is not part of this repository: the server's store.
using System.Collections.Generic;
using EspContracts.Model;
using EspContracts.ObjectModel.StructureList;

namespace EspServer
{
	public class EspData
	{
		public List<Credentials> Users { get; set; } = new List<Credentials>();
		public BaseData BaseData { get; set; } = new BaseData();
		public List<Customer> Customers { get; set; } = new List<Customer>();
		public List<DocumentFolder> DocumentFolders { get; set; } = new List<DocumentFolder>();
		public List<Document> Documents { get; set; } = new List<Document>();
		public Dictionary<string, Dictionary<string, string>> Localizations { get; set; } = new Dictionary<string, Dictionary<string, string>>();
		public Dictionary<string, int> Usage { get; set; } = new Dictionary<string, int>();
		public List<string> ErrorReports { get; set; } = new List<string>();
		public List<Note> Notes { get; set; } = new List<Note>();
		public List<ScriptEditRequest> ScriptEditRequests { get; set; } = new List<ScriptEditRequest>();
		public Dictionary<int, List<EspFile>> ScriptRequestFiles { get; set; } = new Dictionary<int, List<EspFile>>();
		public List<EspTask> Tasks { get; set; } = new List<EspTask>();
		public Dictionary<int, List<EspFile>> TaskFiles { get; set; } = new Dictionary<int, List<EspFile>>();
	}
}
