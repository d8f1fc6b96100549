using System;

namespace Talrotro.OfficeTools.SFM.Model
{    
    public delegate void OnComponentOpenHandler(object sender, OnComponentOpenEventArgs args);

    /// <summary>
    /// Interface uses by the Office Component class 
    /// Wrapper over the ms office element such as excelWorkbook etc..
    /// </summary>
    public interface IOfficeComponent:IDisposable
    {
        void Open(string filePath);
        /// <summary>
        /// Both checks return bool so the caller can stop the save or open before it happens.
        /// </summary>
        bool CheckBeforeSaving();
        bool CheckBeforeOpening(string fileName);
        void SaveLocally();
        void SetCustomProperty(string propertyName, string propertyValue);
        void DeleteCustomProperty(string propertyName);
        void ActivateNewComponent();
        string GetCustomPropertyValue(string propertyName);
        
        event OnComponentOpenHandler OnComponentOpen;
        string ActiveComponentName { get;}
        string ActiveComponentPath { get;}
        string LastError { get;  }
        bool IsDirty { get; }
        /// <summary>
        /// Typed as object; AppType tells which Office application the object belongs to.
        /// </summary>
        object ActiveComponent { get;}
        ApplicationType AppType { get; }
    }
}
