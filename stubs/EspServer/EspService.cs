// Stand-in for the ESP server, which is not part of this repository: every call works on the
// EspData store under one lock.
using System;
using System.Collections.Generic;
using System.Linq;
using EspContracts.Interface.WcfServerInterfaces;
using EspContracts.Model;
using EspContracts.ModelWCF;
using EspContracts.ModelWCF.ParameterClasses;

namespace EspServer
{
	public class EspService : IEspService
	{
		readonly EspData _data;

		public EspService(EspData data)
		{
			_data = data;
		}

		/// <summary>
		/// Checks the credentials, then runs work under the lock. A KeyNotFoundException from work
		/// becomes a NotFound result; any failure leaves returnParameter null.
		/// </summary>
		EspOperationResult Call<T>(Credentials credentials, out T returnParameter, Func<T> work) where T : class
		{
			returnParameter = null;
			lock (_data)
			{
				if (!_data.Users.Any(u => u.UserName == credentials?.UserName && u.Password == credentials?.Password))
					return new EspOperationResult("Wrong credentials", OperationFailReason.WrongCredentials);
				try
				{
					returnParameter = work();
					return new EspOperationResult(null, null);
				}
				catch (KeyNotFoundException e)
				{
					return new EspOperationResult(e.Message, OperationFailReason.NotFound);
				}
			}
		}

		static T Find<T>(IEnumerable<T> items, Func<T, bool> match, string what, object id)
		{
			foreach (var item in items)
				if (match(item))
					return item;
			throw new KeyNotFoundException(what + " " + id + " not found");
		}

		static List<T> Page<T>(IEnumerable<T> items, BatchTransferSettings settings, out BatchTransferReturnParameter batch)
		{
			var all = items.ToList();
			settings = settings ?? new BatchTransferSettings(all.Count, 0);
			batch = new BatchTransferReturnParameter { IsNotLastBatch = settings.Offset + settings.BatchSize < all.Count };
			return all.Skip(settings.Offset).Take(settings.BatchSize).ToList();
		}

		ScriptEditRequest FindRequest(int id)
		{
			return Find(_data.ScriptEditRequests, r => r.Id == id, "Script edit request", id);
		}

		EspTask FindTask(int id)
		{
			return Find(_data.Tasks, t => t.Id == id, "Task", id);
		}

		public EspOperationResult CheckConnection(CheckConnectionParameter parameter, out CheckConnectionReturnParameter returnParameter)
		{
			returnParameter = new CheckConnectionReturnParameter();
			return new EspOperationResult(null, null);
		}

		public EspOperationResult GetBaseData(GetBaseDataParameter parameter, out GetBaseDataReturnParameter returnParameter)
		{
			return Call(parameter.Credentials, out returnParameter, () => new GetBaseDataReturnParameter { BaseData = _data.BaseData });
		}

		public EspOperationResult UpdateBaseData(UpdateBaseDataParameter parameter, out UpdateBaseDataReturnParameter returnParameter)
		{
			return Call(parameter.Credentials, out returnParameter, () =>
			{
				_data.BaseData = parameter.BaseData;
				return new UpdateBaseDataReturnParameter();
			});
		}

		public EspOperationResult TestCredentials(TestCredentialsParameter parameter, out TestCredentialsReturnParameter returnParameter)
		{
			return Call(parameter.Credentials, out returnParameter, () => new TestCredentialsReturnParameter());
		}

		public EspOperationResult GetCustomerList(GetCustomerListParameter parameter, out GetCustomerListReturnParameter returnParameter)
		{
			return Call(parameter.Credentials, out returnParameter, () => new GetCustomerListReturnParameter { Customers = _data.Customers.ToList() });
		}

		public EspOperationResult GetCustomerName(GetCustomerNameParameter parameter, out GetCustomerNameReturnParameter returnParameter)
		{
			return Call(parameter.Credentials, out returnParameter, () => new GetCustomerNameReturnParameter
			{
				CustomerName = Find(_data.Customers, c => c.Id == parameter.CustomerId, "Customer", parameter.CustomerId).Name
			});
		}

		public EspOperationResult RegisterUsage(RegisterUsageParameter parameter, out RegisterUsageReturnParameter returnParameter)
		{
			return Call(parameter.Credentials, out returnParameter, () =>
			{
				_data.Usage.TryGetValue(parameter.Feature, out var count);
				_data.Usage[parameter.Feature] = count + 1;
				return new RegisterUsageReturnParameter { UsageCount = count + 1 };
			});
		}

		public EspOperationResult GetDocumentFolders(GetDocumentFoldersParameter parameter, out GetDocumentFoldersReturnParameter returnParameter)
		{
			return Call(parameter.Credentials, out returnParameter, () => new GetDocumentFoldersReturnParameter
			{
				DocumentFolders = Page(_data.DocumentFolders, parameter.BatchTransferSettings, out var batch),
				BatchTransferReturnParameter = batch
			});
		}

		public EspOperationResult GetDocuments(GetDocumentsParameter parameter, out GetDocumentsReturnParameter returnParameter)
		{
			return Call(parameter.Credentials, out returnParameter, () => new GetDocumentsReturnParameter
			{
				Documents = Page(_data.Documents.Where(d => d.FolderId == parameter.FolderId), parameter.BatchTransferSettings, out var batch),
				BatchTransferReturnParameter = batch
			});
		}

		public EspOperationResult UploadErrorReport(UploadErrorReportParameter parameter, out UploadErrorReportReturnParameter returnParameter)
		{
			return Call(parameter.Credentials, out returnParameter, () =>
			{
				_data.ErrorReports.Add(parameter.ErrorReport);
				return new UploadErrorReportReturnParameter { ErrorReportId = _data.ErrorReports.Count };
			});
		}

		public EspOperationResult GetLocalization(GetLocalizationParameter parameter, out GetLocalizationReturnParameter returnParameter)
		{
			return Call(parameter.Credentials, out returnParameter, () => new GetLocalizationReturnParameter
			{
				Texts = Find(_data.Localizations, l => l.Key == parameter.Language, "Language", parameter.Language).Value
			});
		}

		public EspOperationResult UploadNote(UploadNoteParameter parameter, out UploadNoteReturnParameter returnParameter)
		{
			return Call(parameter.Credentials, out returnParameter, () =>
			{
				_data.Notes.Add(parameter.Note);
				parameter.Note.Id = _data.Notes.Count;
				return new UploadNoteReturnParameter { NoteId = parameter.Note.Id };
			});
		}

		public EspOperationResult GetNotes(GetNotesParameter parameter, out GetNotesReturnParameter returnParameter)
		{
			return Call(parameter.Credentials, out returnParameter, () => new GetNotesReturnParameter { Notes = _data.Notes.ToList() });
		}

		public EspOperationResult UploadScriptEditRequest(UploadScriptEditRequestParameter parameter, out UploadScriptEditRequestReturnParameter returnParameter)
		{
			return Call(parameter.Credentials, out returnParameter, () =>
			{
				var request = parameter.ScriptEditRequest;
				_data.ScriptEditRequests.Add(request);
				request.Id = _data.ScriptEditRequests.Count;
				request.Status = ScriptEditRequestStatus.Open;
				_data.ScriptRequestFiles[request.Id] = new List<EspFile> { parameter.CheckoutFile };
				return new UploadScriptEditRequestReturnParameter { ScriptEditRequestId = request.Id };
			});
		}

		public EspOperationResult AbortScriptEditRequest(AbortScriptEditRequestParameter parameter, out AbortScriptEditRequestReturnParameter returnParameter)
		{
			return Call(parameter.Credentials, out returnParameter, () =>
			{
				FindRequest(parameter.ScriptEditRequestId).Status = ScriptEditRequestStatus.Aborted;
				return new AbortScriptEditRequestReturnParameter();
			});
		}

		public EspOperationResult GetAllFinishedScriptEditRequests(GetAllFinishedScriptEditRequestsParameter parameter, out GetAllFinishedScriptEditRequestsReturnParameter returnParameter)
		{
			return Call(parameter.Credentials, out returnParameter, () => new GetAllFinishedScriptEditRequestsReturnParameter
			{
				ScriptEditRequests = _data.ScriptEditRequests.Where(r => r.Status == ScriptEditRequestStatus.Finished).ToList()
			});
		}

		public EspOperationResult LoadScriptRequestCheckoutFileById(LoadScriptRequestCheckoutFileByIdParameter parameter, out LoadScriptRequestCheckoutFileByIdReturnParameter returnParameter)
		{
			return Call(parameter.Credentials, out returnParameter, () => new LoadScriptRequestCheckoutFileByIdReturnParameter
			{
				CheckoutFile = _data.ScriptRequestFiles[FindRequest(parameter.ScriptEditRequestId).Id][0]
			});
		}

		public EspOperationResult UploadEditedScriptToRequest(UploadEditedScriptToRequestParameter parameter, out UploadEditedScriptToRequestReturnParameter returnParameter)
		{
			return Call(parameter.Credentials, out returnParameter, () =>
			{
				_data.ScriptRequestFiles[FindRequest(parameter.ScriptEditRequestId).Id].Add(parameter.EditedFile);
				return new UploadEditedScriptToRequestReturnParameter();
			});
		}

		public EspOperationResult SetStatusOfScriptEditRequest(SetStatusOfScriptEditRequestParameter parameter, out SetStatusOfScriptEditRequestReturnParameter returnParameter)
		{
			return Call(parameter.Credentials, out returnParameter, () =>
			{
				FindRequest(parameter.ScriptEditRequestId).Status = parameter.Status;
				return new SetStatusOfScriptEditRequestReturnParameter();
			});
		}

		public EspOperationResult GetScriptRequestFiles(GetScriptRequestFilesParameter parameter, out GetScriptRequestFilesReturnParameter returnParameter)
		{
			return Call(parameter.Credentials, out returnParameter, () => new GetScriptRequestFilesReturnParameter
			{
				Files = _data.ScriptRequestFiles[FindRequest(parameter.ScriptEditRequestId).Id].ToList()
			});
		}

		public EspOperationResult GetTasks(GetTasksParameter parameter, out GetTasksReturnParameter returnParameter)
		{
			return Call(parameter.Credentials, out returnParameter, () => new GetTasksReturnParameter
			{
				Tasks = Page(_data.Tasks, parameter.BatchTransferSettings, out var batch),
				BatchTransferReturnParameter = batch
			});
		}

		public EspOperationResult GetTaskFiles(GetTaskFilesParameter parameter, out GetTaskFilesReturnParameter returnParameter)
		{
			return Call(parameter.Credentials, out returnParameter, () => new GetTaskFilesReturnParameter
			{
				Files = Page(_data.TaskFiles[FindTask(parameter.TaskId).Id], parameter.BatchTransferSettings, out var batch),
				BatchTransferReturnParameter = batch
			});
		}

		public EspOperationResult UploadTask(UploadTaskParameter parameter, out UploadTaskReturnParameter returnParameter)
		{
			return Call(parameter.Credentials, out returnParameter, () =>
			{
				var task = parameter.Task;
				_data.Tasks.Add(task);
				task.Id = _data.Tasks.Count;
				task.Status = EspTaskStatus.Open;
				task.History = new List<string>();
				_data.TaskFiles[task.Id] = parameter.Files ?? new List<EspFile>();
				return new UploadTaskReturnParameter { TaskId = task.Id };
			});
		}

		public EspOperationResult SetStatusToTask(SetStatusToTaskParameter parameter, out SetStatusToTaskReturnParameter returnParameter)
		{
			return Call(parameter.Credentials, out returnParameter, () =>
			{
				FindTask(parameter.TaskId).Status = parameter.Status;
				return new SetStatusToTaskReturnParameter();
			});
		}

		public EspOperationResult AddTaskHistoryComment(AddTaskHistoryCommentParameter parameter, out AddTaskHistoryCommentReturnParameter returnParameter)
		{
			return Call(parameter.Credentials, out returnParameter, () =>
			{
				FindTask(parameter.TaskId).History.Add(parameter.Comment);
				return new AddTaskHistoryCommentReturnParameter();
			});
		}
	}
}
