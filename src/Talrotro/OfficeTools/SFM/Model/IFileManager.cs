/*
 * Declares the file manager service operations, most of them addressed by UI entry ids: listing a
 * folder's children, download and upload, rename, move, delete, folder creation, id lookup by path
 * or parent, purge and email. Implementations are disposable.
 */
using System;
using System.Collections.Generic;

namespace Talrotro.OfficeTools.SFM.Model
{
   /// <summary>
    /// Interface for the FileManager
   /// </summary>
    public interface IFileManager:IDisposable
    {
        List<NodeInfo> LoadFilesAndFolders(NodeInfo currentNode, string folderName);
        bool Download(string fileName, string fileId, string uiEntryId);
        bool Upload(string filePath);
        /// <summary>
        /// Rename returns the service's entry for the item rather than a success flag.
        /// </summary>
        SFMSVC.UiEntry RenameFile(string uiEntryId, string newName); 
        bool MoveFile(string sourceUiEntryIds, string destUiEntryIds);
        bool Delete(string uiEntryId); 
        bool CreateFolder(string folderName, string parentUiEntryId,out string uiEntryId);
        string GetUiEntryIdByPath(string filePath);
        string GetUiEntryIdByParentEntryId(string uiEntryId, string fileName);  

        /// <summary>
        /// the applciation id associated with this file manager
        /// </summary>
        string ApplicationId
        {
            get;
        }

        bool Purge(string uiEntryId);
        bool PurgeAll();

        bool EmailFile(string uiEntryId);
    }
}
