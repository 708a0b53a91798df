namespace WSDorviLinBRIDATOClients.ArchiveContracts
{
    using SortDirection = WSDorviLinBRIDATOClients.AccountContracts.SortDirection;
    using SortDirection2 = WSDorviLinBRIDATOClients.AccountContracts.SortDirection;
    using SortDirection3 = WSDorviLinBRIDATOClients.AccountContracts.SortDirection;
    using SortDirection4 = WSDorviLinBRIDATOClients.AccountContracts.SortDirection;
    /// <summary>Archives, information related to dematerialized exchange between SI Enterprise and SI Client.</summary>
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IArchiveClient
    {
        /// <param name="sortField">
        /// Sort order. Order is ascending by default.
        /// </param>
        System.Threading.Tasks.Task<RestArchiveStatementList> V1ArchiveBankStatementsSearchAsync(string login = null, RestArchiveStatementSearchForm body = null, int? limit = null, int? start = null, SortDirection? sortDirection = null, SortField? sortField = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Retrieves the Bank Statement archive.</summary>
        /// <returns>Archive resource</returns>
        /// <exception cref="T:WSDorviLinBRIDATOClients.ArchiveContracts.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RestArchiveStatement> V1ArchiveBankStatementsAsync(string archiveId, string login = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Retrieves the Bank Statement archive contents.</summary>
        /// <returns>byte array</returns>
        /// <exception cref="T:WSDorviLinBRIDATOClients.ArchiveContracts.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<byte[]>> V1ArchiveBankStatementsContentsAsync(string archiveId, string login = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Retrieves the documents of the Bank Statement archive.</summary>
        /// <returns>Archive document list resource</returns>
        /// <exception cref="T:WSDorviLinBRIDATOClients.ArchiveContracts.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RestArchiveDocumentList> V1ArchiveBankStatementsDocumentsGetAsync(string archiveId, string login = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Retrieves the document of the Bank Statement archive.</summary>
        /// <returns>Archive document resource</returns>
        /// <exception cref="T:WSDorviLinBRIDATOClients.ArchiveContracts.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RestArchiveDocument> V1ArchiveBankStatementsDocumentsGetAsync(string archiveId, string documentId, string login = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Retrieves the document contents of the Bank Statement archive.</summary>
        /// <returns>byte array</returns>
        /// <exception cref="T:WSDorviLinBRIDATOClients.ArchiveContracts.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<byte[]>> V1ArchiveBankStatementsDocumentsContentsAsync(string archiveId, string documentId, string login = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Retrieves the technical events of the Bank Statement archive.</summary>
        /// <returns>Archive event list resource</returns>
        /// <exception cref="T:WSDorviLinBRIDATOClients.ArchiveContracts.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RestArchiveEventList> V1ArchiveBankStatementsEventsAsync(string archiveId, string login = null, Type? type = null, System.Threading.CancellationToken cancellationToken = default);

        /// <param name="sortField">
        /// Sort order. Order is ascending by default.
        /// </param>
        System.Threading.Tasks.Task<RestArchiveDeclarationList> V1ArchiveDeclarationsSearchAsync(string login = null, RestArchiveDeclarationSearchForm body = null, int? limit = null, int? start = null, SortDirection2? sortDirection = null, SortField2? sortField = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Retrieves the Declaration archive.</summary>
        /// <returns>Archive resource</returns>
        /// <exception cref="T:WSDorviLinBRIDATOClients.ArchiveContracts.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RestArchiveDeclaration> V1ArchiveDeclarationsAsync(string archiveId, string login = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Retrieves the Declaration archive contents.</summary>
        /// <returns>byte array</returns>
        /// <exception cref="T:WSDorviLinBRIDATOClients.ArchiveContracts.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<byte[]>> V1ArchiveDeclarationsContentsAsync(string archiveId, string login = null, Type2? type = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Retrieves the documents of the Declaration archive.</summary>
        /// <returns>Archive document list resource</returns>
        /// <exception cref="T:WSDorviLinBRIDATOClients.ArchiveContracts.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RestArchiveDocumentList> V1ArchiveDeclarationsDocumentsGetAsync(string archiveId, string login = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Retrieves the document of the Declaration archive.</summary>
        /// <returns>Archive document resource</returns>
        /// <exception cref="T:WSDorviLinBRIDATOClients.ArchiveContracts.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RestArchiveDocument> V1ArchiveDeclarationsDocumentsGetAsync(string archiveId, string documentId, string login = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Retrieves the document contents of the Declaration archive.</summary>
        /// <returns>byte array</returns>
        /// <exception cref="T:WSDorviLinBRIDATOClients.ArchiveContracts.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<byte[]>> V1ArchiveDeclarationsDocumentsContentsAsync(string archiveId, string documentId, string login = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Retrieves the technical events of the Declaration archive.</summary>
        /// <returns>Archive event list resource</returns>
        /// <exception cref="T:WSDorviLinBRIDATOClients.ArchiveContracts.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RestArchiveEventList> V1ArchiveDeclarationsEventsAsync(string archiveId, string login = null, Type3? type = null, System.Threading.CancellationToken cancellationToken = default);

        /// <param name="sortField">
        /// Sort order. Order is ascending by default.
        /// </param>
        System.Threading.Tasks.Task<RestArchiveDsnBpijSheetList> V1ArchiveDsnBpijSheetsSearchAsync(string login = null, RestArchiveDsnBpijSheetSearchForm body = null, int? limit = null, int? start = null, SortDirection3? sortDirection = null, SortField3? sortField = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Retrieves the DSN BPIJ sheet archive.</summary>
        /// <returns>Archive resource</returns>
        /// <exception cref="T:WSDorviLinBRIDATOClients.ArchiveContracts.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RestArchiveDsnBpijSheet> V1ArchiveDsnBpijSheetsAsync(string archiveId, string login = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Retrieves the DSN BPIJ sheet archive contents.</summary>
        /// <returns>byte array</returns>
        /// <exception cref="T:WSDorviLinBRIDATOClients.ArchiveContracts.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<byte[]>> V1ArchiveDsnBpijSheetsContentsAsync(string archiveId, string login = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Retrieves the documents of the DSN BPIJ sheet archive.</summary>
        /// <returns>Archive document list resource</returns>
        /// <exception cref="T:WSDorviLinBRIDATOClients.ArchiveContracts.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RestArchiveDocumentList> V1ArchiveDsnBpijSheetsDocumentsGetAsync(string archiveId, string login = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Retrieves the document of the DSN BPIJ sheet archive.</summary>
        /// <returns>Archive document resource</returns>
        /// <exception cref="T:WSDorviLinBRIDATOClients.ArchiveContracts.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RestArchiveDocument> V1ArchiveDsnBpijSheetsDocumentsGetAsync(string archiveId, string documentId, string login = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Retrieves the document contents of the DSN BPIJ sheet archive.</summary>
        /// <returns>byte array</returns>
        /// <exception cref="T:WSDorviLinBRIDATOClients.ArchiveContracts.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<byte[]>> V1ArchiveDsnBpijSheetsDocumentsContentsAsync(string archiveId, string documentId, string login = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Retrieves the technical events of the DSN BPIJ sheet archive.</summary>
        /// <returns>Archive event list resource</returns>
        /// <exception cref="T:WSDorviLinBRIDATOClients.ArchiveContracts.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RestArchiveEventList> V1ArchiveDsnBpijSheetsEventsAsync(string archiveId, string login = null, Type4? type = null, System.Threading.CancellationToken cancellationToken = default);

        /// <param name="sortField">
        /// Sort order. Order is ascending by default.
        /// </param>
        System.Threading.Tasks.Task<RestArchiveDsnParamSheetList> V1ArchiveDsnParamSheetsSearchAsync(string login = null, RestArchiveDsnParamSheetSearchForm body = null, int? limit = null, int? start = null, SortDirection4? sortDirection = null, SortField4? sortField = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Retrieves the DSN parameters sheet archive.</summary>
        /// <returns>Archive resource</returns>
        /// <exception cref="T:WSDorviLinBRIDATOClients.ArchiveContracts.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RestArchiveDsnParamSheet> V1ArchiveDsnParamSheetsAsync(string archiveId, string login = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Retrieves the DSN parameters sheet archive contents.</summary>
        /// <returns>byte array</returns>
        /// <exception cref="T:WSDorviLinBRIDATOClients.ArchiveContracts.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<byte[]>> V1ArchiveDsnParamSheetsContentsAsync(string archiveId, string login = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Retrieves the documents of the DSN parameters sheet archive.</summary>
        /// <returns>Archive document list resource</returns>
        /// <exception cref="T:WSDorviLinBRIDATOClients.ArchiveContracts.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RestArchiveDocumentList> V1ArchiveDsnParamSheetsDocumentsGetAsync(string archiveId, string login = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Retrieves the document of the DSN parameters sheet archive.</summary>
        /// <returns>Archive document resource</returns>
        /// <exception cref="T:WSDorviLinBRIDATOClients.ArchiveContracts.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RestArchiveDocument> V1ArchiveDsnParamSheetsDocumentsGetAsync(string archiveId, string documentId, string login = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Retrieves the document contents of the DSN parameters sheet archive.</summary>
        /// <returns>byte array</returns>
        /// <exception cref="T:WSDorviLinBRIDATOClients.ArchiveContracts.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<byte[]>> V1ArchiveDsnParamSheetsDocumentsContentsAsync(string archiveId, string documentId, string login = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Retrieves the technical events of the DSN parameters sheet archive.</summary>
        /// <returns>Archive event list resource</returns>
        /// <exception cref="T:WSDorviLinBRIDATOClients.ArchiveContracts.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RestArchiveEventList> V1ArchiveDsnParamSheetsEventsAsync(string archiveId, string login = null, Type5? type = null, System.Threading.CancellationToken cancellationToken = default);
    }
}
