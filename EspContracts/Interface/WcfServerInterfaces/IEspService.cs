/*
 * SOAP service contract implemented by EspService. Every operation takes one request object, which
 * holds Credentials plus the operation's own inputs. It returns an EspOperationResult as the
 * status and passes its payload back through an out parameter of the matching *ReturnParameter
 * type. The operations cover connection and credential checks, base data, customers, paged
 * document folders and documents, localization, usage counts, error reports and notes, script edit
 * requests, and tasks. Ids returned by the upload operations are the keys that later calls take.
 */
using System.ServiceModel;
using EspContracts.ModelWCF;
using EspContracts.ModelWCF.ParameterClasses;

namespace EspContracts.Interface.WcfServerInterfaces
{
	/// <summary>
	/// ServiceContract and OperationContract expose each member as a service operation; in WCF an
	/// out parameter travels in the reply message beside the return value.
	/// </summary>
	[ServiceContract]
	public interface IEspService
	{
		/// <summary>
		/// The request holds credentials like the others, but the reply type is empty, so only the
		/// EspOperationResult carries an answer.
		/// </summary>
		[OperationContract]
		EspOperationResult CheckConnection(CheckConnectionParameter parameter, out CheckConnectionReturnParameter returnParameter);

		[OperationContract]
		EspOperationResult GetBaseData(GetBaseDataParameter parameter, out GetBaseDataReturnParameter returnParameter);

		[OperationContract]
		EspOperationResult UpdateBaseData(UpdateBaseDataParameter parameter, out UpdateBaseDataReturnParameter returnParameter);

		[OperationContract]
		EspOperationResult TestCredentials(TestCredentialsParameter parameter, out TestCredentialsReturnParameter returnParameter);

		[OperationContract]
		EspOperationResult GetCustomerList(GetCustomerListParameter parameter, out GetCustomerListReturnParameter returnParameter);

		[OperationContract]
		EspOperationResult GetCustomerName(GetCustomerNameParameter parameter, out GetCustomerNameReturnParameter returnParameter);

		[OperationContract]
		EspOperationResult RegisterUsage(RegisterUsageParameter parameter, out RegisterUsageReturnParameter returnParameter);

		/// <summary>
		/// GetDocumentFolders, GetDocuments, GetTasks and GetTaskFiles are the paged operations.
		/// The request's BatchTransferSettings gives BatchSize and Offset, and the reply's
		/// BatchTransferReturnParameter reports IsNotLastBatch.
		/// </summary>
		[OperationContract]
		EspOperationResult GetDocumentFolders(GetDocumentFoldersParameter parameter, out GetDocumentFoldersReturnParameter returnParameter);

		[OperationContract]
		EspOperationResult GetDocuments(GetDocumentsParameter parameter, out GetDocumentsReturnParameter returnParameter);

		[OperationContract]
		EspOperationResult UploadErrorReport(UploadErrorReportParameter parameter, out UploadErrorReportReturnParameter returnParameter);

		[OperationContract]
		EspOperationResult GetLocalization(GetLocalizationParameter parameter, out GetLocalizationReturnParameter returnParameter);

		[OperationContract]
		EspOperationResult UploadNote(UploadNoteParameter parameter, out UploadNoteReturnParameter returnParameter);

		[OperationContract]
		EspOperationResult GetNotes(GetNotesParameter parameter, out GetNotesReturnParameter returnParameter);

		/// <summary>
		/// Returns the ScriptEditRequestId that AbortScriptEditRequest,
		/// LoadScriptRequestCheckoutFileById, UploadEditedScriptToRequest,
		/// SetStatusOfScriptEditRequest and GetScriptRequestFiles take.
		/// </summary>
		[OperationContract]
		EspOperationResult UploadScriptEditRequest(UploadScriptEditRequestParameter parameter, out UploadScriptEditRequestReturnParameter returnParameter);

		[OperationContract]
		EspOperationResult AbortScriptEditRequest(AbortScriptEditRequestParameter parameter, out AbortScriptEditRequestReturnParameter returnParameter);

		[OperationContract]
		EspOperationResult GetAllFinishedScriptEditRequests(GetAllFinishedScriptEditRequestsParameter parameter, out GetAllFinishedScriptEditRequestsReturnParameter returnParameter);

		[OperationContract]
		EspOperationResult LoadScriptRequestCheckoutFileById(LoadScriptRequestCheckoutFileByIdParameter parameter, out LoadScriptRequestCheckoutFileByIdReturnParameter returnParameter);

		[OperationContract]
		EspOperationResult UploadEditedScriptToRequest(UploadEditedScriptToRequestParameter parameter, out UploadEditedScriptToRequestReturnParameter returnParameter);

		[OperationContract]
		EspOperationResult SetStatusOfScriptEditRequest(SetStatusOfScriptEditRequestParameter parameter, out SetStatusOfScriptEditRequestReturnParameter returnParameter);

		[OperationContract]
		EspOperationResult GetScriptRequestFiles(GetScriptRequestFilesParameter parameter, out GetScriptRequestFilesReturnParameter returnParameter);

		[OperationContract]
		EspOperationResult GetTasks(GetTasksParameter parameter, out GetTasksReturnParameter returnParameter);

		[OperationContract]
		EspOperationResult GetTaskFiles(GetTaskFilesParameter parameter, out GetTaskFilesReturnParameter returnParameter);

		/// <summary>
		/// Returns the TaskId that SetStatusToTask, AddTaskHistoryComment and GetTaskFiles take.
		/// </summary>
		[OperationContract]
		EspOperationResult UploadTask(UploadTaskParameter parameter, out UploadTaskReturnParameter returnParameter);

		[OperationContract]
		EspOperationResult SetStatusToTask(SetStatusToTaskParameter parameter, out SetStatusToTaskReturnParameter returnParameter);

		[OperationContract]
		EspOperationResult AddTaskHistoryComment(AddTaskHistoryCommentParameter parameter, out AddTaskHistoryCommentReturnParameter returnParameter);
	}
}
