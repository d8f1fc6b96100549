/*
 * Three file manager modes: open, save and send.
 */
namespace Talrotro.OfficeTools.SFM.ViewModel
{  
    public enum FileManagerMode{Open,Save,Send}
}
